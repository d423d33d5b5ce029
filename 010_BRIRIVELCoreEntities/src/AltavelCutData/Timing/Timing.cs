using System;

namespace BRIRIVEL.Core.Entities.AltavelCutData.Timing
{
    /// <summary>
    /// Class to store Timing .
    /// </summary>
    public class Timing
    {
        /// <summary>
        /// Gets or sets Jumpball Altavel Time .
        /// </summary>
        public DateTime? JumpBallAltavelTime { get; set; }

        /// <summary>
        /// Gets or sets Jumpball Computer Time .
        /// </summary>
        public DateTime? JumpBallComputerTime { get; set; }

        /// <summary>
        /// Gets or sets Streaming Started Computer Time .
        /// </summary>
        public DateTime? StreamingStartedComputerTime { get; set; }

        /// <summary>
        /// Gets or sets Reported time .
        /// </summary>
        public DateTime Reported { get; set; }

        /// <summary>
        /// Gets or sets Jumpball In stream has time in seconds between JumpBallComputerTime - StreamingStartedComputerTime.
        /// </summary>
        public double? JumpBallInStream { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Timing"/> class.
        /// </summary>
        public Timing()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Timing"/> class.
        /// </summary>
        /// <param name="jumpBallAltavelTime"> jumpBallAltavelTime parameter .</param>
        /// <param name="jumpBallComputerTime"> jumpBallComputerTime parameter .</param>
        /// <param name="streamingStartedComputerTime">Streaming Started Computer time .</param>
        public Timing(long jumpBallAltavelTime, long jumpBallComputerTime, long streamingStartedComputerTime)
        {
            this.JumpBallAltavelTime = jumpBallAltavelTime != 0 ? new DateTime(jumpBallAltavelTime) : (DateTime?)null;
            this.JumpBallComputerTime = jumpBallComputerTime != 0 ? new DateTime(jumpBallComputerTime) : (DateTime?)null;
            this.StreamingStartedComputerTime = streamingStartedComputerTime != 0 ? new DateTime(streamingStartedComputerTime) : (DateTime?)null;
            this.JumpBallInStream = (this.JumpBallComputerTime != null && this.StreamingStartedComputerTime != null) ? Math.Round(this.JumpBallComputerTime.Value.Subtract(this.StreamingStartedComputerTime.Value).TotalSeconds, 2) : (double?)null;
        }
    }
}
