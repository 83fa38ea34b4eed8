/*
 * Gives each activity info item of the hall a fixed integer id; the 35 constants take every value
 * from 1 to 35 exactly once, so no two items share an id.
 */
namespace hotfix
{
    /// <summary>
    /// Ids of the activity info items of the hall.
    /// </summary>
    public static class ActivityInfoItemID
    {
        public const int ADDCARDPORTAL = 1;
        public const int BIGACTVITYBOX = 2;
        public const int CARDCOLLECT = 3;
        public const int CardPeriodTransformActivity = 4;
        public const int CASH_PROMOTION = 5;
        public const int CATCHFISH = 6;
        /// <summary>
        /// CatchFish and CATCHFISH differ only in case and are separate ids, 7 and 6, so each name
        /// stands for its own item.
        /// </summary>
        public const int CatchFish = 7;
        public const int CHRISDMAS_PACK = 8;
        public const int EMIGRATED1 = 9;
        /// <summary>
        /// The values here do not follow declaration order: 9 to 11 hold EMIGRATED1, KITEFLY and
        /// EMIGRATED3, while EMIGRATED2 takes 14.
        /// </summary>
        public const int EMIGRATED2 = 14;
        public const int EMIGRATED3 = 11;
        public const int ESCAPE = 12;
        public const int GHOSTBOX = 13;
        public const int KITEFLY = 10;
        public const int MALLPROGRESS = 15;
        public const int MALLPROGRESS2 = 16;
        public const int MONOPOLY = 17;
        public const int MONSTERDROP = 18;
        public const int MONSTERDROP_SHOP = 19;
        public const int MONSTERDROPCOLLECT = 20;
        public const int MONSTERDROPMAX = 21;
        public const int MonsterHunt = 22;
        public const int MonsterHunt2 = 23;
        public const int MonsterHunt3 = 24;
        public const int MonsterHunt4 = 25;
        public const int MONSTERROLL = 26;
        public const int NewCheckIn = 27;
        public const int PK1 = 28;
        public const int STARADD = 29;
        public const int TREASURE = 30;
        public const int TREASURE_ADVANCED = 31;
        public const int TREASURE_DIVINE = 32;
        public const int TREASURE_JUNIOR = 33;
        public const int TREASURE_LEGENDARY = 34;
        public const int WinningStreakRankActivity = 35;
    }
}
