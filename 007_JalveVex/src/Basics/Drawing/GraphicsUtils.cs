/*
 * Static colour helpers that scale or average RGB channels; the private constructor keeps the
 * class from being instantiated.
 */
#region using

using System.Drawing;

#endregion using

namespace JalveVex.Basics.Drawing
{
    public class GraphicsUtils
    {

        private GraphicsUtils ()
        {
        }


        static public Color ScaleColor (Color sourceColor, float scale)
        {
            // Each channel is truncated toward zero and then capped at 255, so R=200 with scale
            // 1.5 gives 300, which is stored as 255.
            int r = (int)(sourceColor.R * scale);
            int g = (int)(sourceColor.G * scale);
            int b = (int)(sourceColor.B * scale);

            if (r > 0xFF)
                r = 0xFF;
            if (g > 0xFF)
                g = 0xFF;
            if (b > 0xFF)
                b = 0xFF;
            
            // The result is always fully opaque, because the source alpha is not carried over.
            return Color.FromArgb(r, g, b);
        }

        static public Color MiddleColor (Color color1, Color color2)
        {
            // Integer division truncates, so channels of 100 and 201 average to 150.
            int r = (color1.R + color2.R) / 2;
            int g = (color1.G + color2.G) / 2;
            int b = (color1.B + color2.B) / 2;

            if (r > 0xFF)
                r = 0xFF;
            if (g > 0xFF)
                g = 0xFF;
            if (b > 0xFF)
                b = 0xFF;
            
            return Color.FromArgb(r, g, b);
        }
    }
}
