namespace hotfix
{
    /// <summary>
    /// Kinds of barrier of the maze, as int codes (GExcavateMazeBarrierConfig.barrierType, the grid's
    /// barrier.type). The cell data compares the codes with ints (lower-case names); the maze control
    /// casts a code to this type and switches on it. The maze item takes 1 as the chain and 3 as the
    /// stone.
    /// </summary>
    public struct ExcavateMazeBarrierType
    {
        public const int Chain=1;
        public const int chain=Chain;
        public const int BlackHole=2;
        public const int blackHole=BlackHole;
        public const int Stone=3;
        public const int stone=Stone;

        private int _value;

        public static explicit operator ExcavateMazeBarrierType(int value)
        {
            ExcavateMazeBarrierType re;
            re._value=value;
            return re;
        }

        public static implicit operator int(ExcavateMazeBarrierType type)
        {
            return type._value;
        }
    }
}
