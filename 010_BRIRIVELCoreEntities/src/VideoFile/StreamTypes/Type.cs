using System;

namespace BRIRIVEL.Core.Entities.VideoFile.StreamTypes
{
    /// <summary>
    /// https://ffmpeg.org/doxygen/3.3/group__lavc__decoding.html#ga9a80bfcacc586b483a973272800edb97
    /// </summary>
    public enum Type
    {
        Data = 3, // Usually treated as AVMEDIA_TYPE_DATA,
        Audio = 1,
        Video = 2,
        Subtitle = 4,
    }
}
