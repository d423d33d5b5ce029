namespace BRIRIVEL.Encoder.Produkce.Controls.BottomRow
{
    /// <summary>
    /// Průběh hlavního vysílání (Program.FFMpegProcess): stejné sledování jako kopie pro ČT.
    /// </summary>
    public class StreamingProgress : StreamingCtProgress
    {
        public StreamingProgress() : base(Program.FFMpegProcess, () => Program.StreamingReconnectCount, "Stream") { }
    }
}
