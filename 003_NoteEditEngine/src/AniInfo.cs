/*
 * Plain data holder pairing an Animation with a trigger count and a start time.
 */
using NoteEditEngine;

namespace NoteEditEngine
{
    public class AniInfo
    {
        public Animation aniItem;
        public int aniTriggerCount;
        public int startTime;
    }
}
