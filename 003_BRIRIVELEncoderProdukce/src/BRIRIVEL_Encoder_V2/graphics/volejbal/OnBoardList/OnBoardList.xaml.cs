/*
 * Declares the partial code-behind class of a WPF user control.
 */
using System.Windows;
using System.Windows.Controls;
using vMixTitleLibrary;

namespace BRIRIVEL_Encoder_V2.graphics.volejbal.OnBoardList
{
    /// <summary>
    /// Interaction logic for OnBoardList.xaml
    /// </summary>
    public partial class ScoreBoard : UserControl
    {
        /// <summary>
        /// Takes no arguments and does no work beyond the base UserControl construction.
        /// </summary>
        public ScoreBoard()
        {
        }
    }
}
