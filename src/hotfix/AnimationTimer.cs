/*
 * Holds the timing and scale values for the jam-clear animations as public static floats, grouped
 * by the piece and move they belong to. They are mutable statics rather than constants, so a
 * change made at runtime is seen by every later read.
 */
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using Game;

namespace Hotfix
{
    public static class AnimationTimer
    {
        public static float JamMoveToNextGrid = 0.1f;
        public static float JamMoveToEliminateArea = 0.3f;
        public static float JamChangeGridInEliminateArea = 0.3f;
        public static float JamMoveToStorageArea = 0.2f;

        public static float JamCreateFromBoxDelay = 0.3f;
        public static float JamCreateFromBox = 0.3f;

        public static float JamMoveToGridFromEliminateArea = 0.2f;

        public static float JamMoveToWarehouse = 0.2f;
        public static float JamCreateFromWarehouse = 0.2f;
        public static float JamCreateFromWarehouseDelay = 0.1f;

        public static float JamScaleUpOnReorder = 0.4f;
        public static float JamMoveToGridOnReorder = 0.3f;

        public static float BoltMoveOut = 0.5f;

        public static float JamScaleUpOnEliminate = 0.3f;
        public static float JamDisappearDelayOnEliminate = 0.1f;

        public static float KeyMoveToLock = 0.3f;
        public static float KeyScaleDown = 0.1f;

        public static float LockUnlockMoveY = 1f;
        public static float LockUnlockFadeOut = 0.5f;
        public static float LockUnlockFadeOutDelay = 0.5f;

        public static float MysteryMerchantMoveFromWarehouse = 0.3f;
        public static float MysteryMerchantMoveFromWarehouseDelay = 0.1f;

        /// <summary>
        /// The two ScaleUp X and Y values are scale targets rather than times. The Time and Delay
        /// fields under them time each axis separately, so the X and Y scaling run with their own
        /// lengths and start offsets.
        /// </summary>
        public static float WarehouseOutputScaleUpX = 1.2f;
        public static float WarehouseOutputScaleUpY = 1.4f;
        public static float WarehouseOutputScaleUpXTime = 0.15f;
        public static float WarehouseOutputScaleUpYTime = 0.1f;
        public static float WarehouseOutputScaleDownXTime = 0.15f;
        public static float WarehouseOutputScaleDownYTime = 0.1f;
        public static float WarehouseOutputScaleUpYDelay = 0.05f;
        public static float WarehouseOutputScaleDownYDelay = 0.05f;
    }
}
