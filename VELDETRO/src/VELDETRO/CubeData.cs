using System.Drawing;

namespace VELDETRO {
    /// <summary>
    /// ルービックキューブ1個分の立方体データ
    /// 面の順番: 0=+Z(裏) 1=+X(右) 2=-Z(左) 3=-X(正) 4=+Y(青) 5=-Y(黒)
    /// </summary>
    internal static class CubeData {
        // 単位立方体の頂点 (±0.5)
        internal static float[][] vertexf = new float[][] {
            new float[] { -0.5f, -0.5f, -0.5f },
            new float[] { 0.5f, -0.5f, -0.5f },
            new float[] { 0.5f, 0.5f, -0.5f },
            new float[] { -0.5f, 0.5f, -0.5f },
            new float[] { -0.5f, -0.5f, 0.5f },
            new float[] { 0.5f, -0.5f, 0.5f },
            new float[] { 0.5f, 0.5f, 0.5f },
            new float[] { -0.5f, 0.5f, 0.5f }
        };
        // 面の法線
        internal static float[][] normalf = new float[][] {
            new float[] { 0f, 0f, 1f },
            new float[] { 1f, 0f, 0f },
            new float[] { 0f, 0f, -1f },
            new float[] { -1f, 0f, 0f },
            new float[] { 0f, 1f, 0f },
            new float[] { 0f, -1f, 0f }
        };
        // 面の頂点 (外から見て 左上, 右上, 右下, 左下)
        internal static int[][] face = new int[][] {
            new int[] { 7, 6, 5, 4 },
            new int[] { 6, 2, 1, 5 },
            new int[] { 2, 3, 0, 1 },
            new int[] { 3, 7, 4, 0 },
            new int[] { 3, 2, 6, 7 },
            new int[] { 4, 5, 1, 0 }
        };
        // 面の中心
        internal static float[][] centerf = new float[][] {
            new float[] { 0f, 0f, 0.5f },
            new float[] { 0.5f, 0f, 0f },
            new float[] { 0f, 0f, -0.5f },
            new float[] { -0.5f, 0f, 0f },
            new float[] { 0f, 0.5f, 0f },
            new float[] { 0f, -0.5f, 0f }
        };
        // 面の色
        internal static Color[] color = new Color[] {
            Color.White, Color.Red, Color.Yellow, Color.Orange, Color.Blue, Color.Green
        };
    }
}
