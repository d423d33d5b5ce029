namespace BRIRIVEL.Encoder.Produkce.Controls.Components.EditAction.Base
{
    /// <summary>
    /// Který hráč akce se upravuje
    /// </summary>
    public enum ActionPlayerType
    {
        Outgoing,
        Incoming
    }
}
