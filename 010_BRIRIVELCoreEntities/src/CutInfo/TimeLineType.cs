/*
 * Numbered timeline event kinds, with integer values running from 1 to 7.
 */
namespace BRIRIVEL.Core.Entities.CutInfo
{
    public enum TimeLineType
    {
        StreamingStarted = 1,
        StreamingStoped = 2,
        GameAction = 3,
        GraficGameStart = 4,
        GraficGameBreak = 5,
        GraficGameEnd = 6,
        Goal = 7
    }
}
