using System;
using System.Text;
using BRIRIVEL.Encoder.Produkce.Classes.Action.Type;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Controls.Components.EditAction.Base
{
    /// <summary>
    /// EventArgs pro změnu hráče
    /// </summary>
    public class EditActionPlayerEventArgs : EventArgs
    {

        #region Implementace

        /// <summary>
        /// <see cref="Player" />
        /// </summary>        
        private Player _player;

        #endregion

        #region Vlastnosti

        /// <summary>
        /// Aktuálně vybraný hráč
        /// </summary>
        public Player Player
        {
            get { return this._player;  }
            set { this._player = value; }
            
        }

        /// <summary>
        /// Hráč eventu
        /// </summary>
        public ActionPlayerType ActionPlayerType { get; set; }


        #endregion

    }

    /// <summary>
    /// EventArgs pro změnu herního času
    /// </summary>
    public class EditActionTimeEventArgs : EventArgs
    {

        #region Vlastnosti

        /// <summary>
        /// Časový fomát herního času akce
        /// </summary>
        public TimeSpan GameTime { get; set; }

        #endregion

    }

    /// <summary>
    /// EventArgs pro změnu fáze
    /// </summary>
    public class EditActionPhaseEventArgs : EventArgs
    {

        #region Vlastnosti

        /// <summary>
        /// Třída pro evidovanou fázi
        /// </summary>
        public Phase Phase { get; set; }

        #endregion

    }

    /// <summary>
    /// EventArgs pro změnu typu trestu
    /// </summary>
    public class EditActionPenaltyTypeEventArgs : EventArgs
    {

        #region Implementace

        /// <summary>
        /// <see cref="PenaltyType" />
        /// </summary>
        private PenaltyType _penaltyType;

        #endregion

        #region Vlastnosti

        /// <summary>
        /// Typ trestu
        /// </summary>
        public PenaltyType PenaltyType
        {
            get { return this._penaltyType; }
            set { this._penaltyType = value; }
        }

        #endregion

    }

    /// <summary>
    /// EventArgs pro změnu typu karty
    /// </summary>
    public class EditActionCardTypeEventArgs : EventArgs
    {

        #region Implementace

        /// <summary>
        /// <see cref="CardType" />
        /// </summary>
        private CardType _cardType;

        #endregion

        #region Vlastnosti

        /// <summary>
        /// Typ karty
        /// </summary>
        public CardType CardType
        {
            get { return this._cardType; }
            set { this._cardType = value; }
        }

        #endregion

    }

    /// <summary>
    /// EventArgs pro kliknutí na jedno z těhto tlačítek
    /// </summary>
    public class EditActionButtonClickEventArgs : EventArgs
    {

        #region Vlastnosti

        /// <summary>
        /// Player
        /// </summary>
        public ActionPlayerType ActionPlayerType { get; set; }

        /// <summary>
        /// Tlačítko pro upravu herního času
        /// </summary>
        public Boolean EditTime { get; set; }

        /// <summary>
        /// Tlačítko pro upravu fáze
        /// </summary>
        public Boolean EditPhase { get; set; }

        /// <summary>
        /// Tlačítko pro upravu trestu
        /// </summary>
        public Boolean EditPenalty { get; set; }

        #endregion

    }

}
