/*
 * Static level status shared across scenes: a cleared flag behind three small methods, an
 * arrow-needed flag, a fail counter, and CurrentLevel, which PlayerMovement reads to choose its
 * level branches.
 */
using UnityEngine;

namespace Utiltiy
{
    public static class LevelState
    {
        private static bool level;
        private static int failCounter = 0;
        public static bool needarrow = true;
        public static bool bike;
        public static bool vehicle = false;
        /// <summary>
        /// Defaults to 0, which PlayerMovement's level checks leave with no extra report.
        /// </summary>
        public static int CurrentLevel;
        public static Vector3 pointer = new Vector3();
        public static void MakelevelCleared()
        {
            level = true;
        }

        public static void levelUncleared()
        {
            level = false;
        }

        public static bool levelCleared()
        {
            return level;
        }

        public static bool isArrowNeeded()
        {
            return needarrow;
        }

        public static void makeArrowNeeded()
        {
            needarrow = true;
        }

        public static void ArrowNotNeeded()
        {
            needarrow = false;
        }

        /// <summary>
        /// Only these three methods touch failCounter; it starts at zero and goes back to zero only
        /// through resetfailCounter.
        /// </summary>
        public static void increasefailCounter()
        {
            failCounter++;
        }

        public static int getfailCounter()
        {
            return failCounter;
        }

        public static void resetfailCounter()
        {
            failCounter = 0;
        }

    }

}
