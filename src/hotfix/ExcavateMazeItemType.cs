namespace hotfix
{
    /// <summary>
    /// Kinds of maze cell, as int codes (GExcavateMazeItemConfig.itemType, the grid's reward.type).
    /// The cell data compares the codes with ints; the maze control casts a code to this type and
    /// switches on it. Box and Treasure are one kind (opened into isBoxReceived), as are Item and
    /// Reward (isReceived); the maze looks up the door with 2 and the key with 3, and counts 4 and 5
    /// as items to get.
    /// </summary>
    public struct ExcavateMazeItemType
    {
        public const int Box=1;
        public const int Treasure=Box;
        public const int Door=2;
        public const int Key=3;
        public const int Item=4;
        public const int Reward=Item;
        public const int Exp=5;

        private int _value;

        public static explicit operator ExcavateMazeItemType(int value)
        {
            ExcavateMazeItemType re;
            re._value=value;
            return re;
        }

        public static implicit operator int(ExcavateMazeItemType type)
        {
            return type._value;
        }
    }
}
