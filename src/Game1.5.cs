namespace ValisGF
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        // The per-type tables, indexed by object id (0-299).
        private int[] platformType = new int[300];
        private int[] objectMovable = new int[300];
        private int[] objectMoveOffScn = new int[300];
        private int[] objectMoveType = new int[300];
        private int[] monsterBaseHP = new int[300];
        private int[] objectSize = new int[300];
        private int[] objectHitbox = new int[300];
        private int[] objectDamageType = new int[300];

        // The stage layouts, one object id per grid cell.
        private int[] stage1_1Objects = new int[800];
        private int[] stage1_2Objects = new int[1000];
        private int[] stage1_3Objects = new int[1200];
        private int[] stage1_4Objects = new int[1000];
        private int[] stage1_5Objects = new int[600];
        private int[] stage1_6Objects = new int[1000];
        private int[] stage1_7Objects = new int[1200];
        private int[] stage1_8Objects = new int[1000];
        private int[] stage1_9Objects = new int[600];
        private int[] stage2_1Objects = new int[600];
        private int[] stage2_2Objects = new int[600];
        private int[] stage2_3Objects = new int[800];
        private int[] stage2_4Objects = new int[1200];
        private int[] stage2_5Objects = new int[600];
        private int[] stage2_6Objects = new int[400];
        private int[] stage2_7Objects = new int[400];
        private int[] stage2_8Objects = new int[600];
        private int[] stage2_9Objects = new int[600];
        private int[] stage2_10Objects = new int[200];
        private int[] stage3_1Objects = new int[600];
        private int[] stage3_2Objects = new int[600];
        private int[] stage3_3Objects = new int[600];
        private int[] stage3_4Objects = new int[600];
        private int[] stage3_5Objects = new int[600];
        private int[] stage3_6Objects = new int[600];
        private int[] stage3_7Objects = new int[600];
        private int[] stage4_1Objects = new int[600];
        private int[] stage4_2Objects = new int[600];
        private int[] stage4_3Objects = new int[600];
        private int[] stage4_4Objects = new int[600];
        private int[] stage4_5Objects = new int[600];
        private int[] stage4_6Objects = new int[600];
        private int[] stage4_7Objects = new int[600];
        private int[] stage4_8Objects = new int[600];
        private int[] stage5_1Objects = new int[800];
        private int[] stage5_2Objects = new int[800];
        private int[] stage5_3Objects = new int[600];
        private int[] stage5_4Objects = new int[800];
        private int[] stage5_5Objects = new int[600];
        private int[] stage5_6Objects = new int[600];
        private int[] stage5_7Objects = new int[600];
        private int[] stage5_8Objects = new int[600];
        private int[] stage5_9Objects = new int[600];
        private int[] stage5_10Objects = new int[600];
        private int[] stage5_11Objects = new int[800];
        private int[] stage5_12Objects = new int[200];
        private int[] stage5_13Objects = new int[200];
    }
}
