/*
 * Composites several images into one. The first image is cloned as the canvas, and each following
 * image is drawn onto it at its integer offset. An image with Alpha exactly 1 is drawn unscaled
 * and clipped. Any other Alpha goes through a color matrix that multiplies the alpha channel, with
 * ClearColor keyed out as transparent. For example, Alpha 0.5 halves every pixel's opacity. An
 * empty array returns null, and a null array throws at the Length check, which sits outside the
 * try.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;



namespace CYVETO.CYVETOFramework
{
    public static class cDrawingUtils
    {
        public static System.Drawing.Image MergeImages(MergeImageParameters[] Params)
        {

            System.Drawing.Image Dest = null;
            if (Params.Length > 0)
            {


                try
                {
                    // The first image is cloned, so drawing never changes the caller's image.
                    Dest = (Image)Params[0].Image.Clone();


                    using (Graphics gr = System.Drawing.Graphics.FromImage(Dest))
                    {

                        using (ImageAttributes ia = new ImageAttributes())
                        {

                            // Starts at 1 because element 0 is the canvas itself. Only its Image
                            // is used, never its offset or Alpha.
                            for (int ii = 1; ii < Params.Length; ii++)
                            {

                                if (Params[ii].Alpha == 1)
                                {
                                    gr.DrawImageUnscaledAndClipped(Params[ii].Image,
                                         new Rectangle(Convert.ToInt32(Params[ii].OffsetX), Convert.ToInt32(Params[ii].OffsetY), Params[ii].Image.Width, Params[ii].Image.Height));

                                }
                                else
                                {

                                    float[][] matrixItems ={
										  new float[] {1, 0, 0, 0, 0},
										  new float[] {0, 1, 0, 0, 0},
										  new float[] {0, 0, 1, 0, 0},
										  new float[] {0, 0, 0, Params[ii].Alpha, 0},
										  new float[] {0, 0, 0, 0, 1}};
                                    // The color key and matrix are set again on each translucent
                                    // layer, because the same ImageAttributes instance is reused
                                    // for every layer.
                                    ia.SetColorKey(Params[ii].ClearColor, Params[ii].ClearColor);
                                    ia.SetColorMatrix(new ColorMatrix(matrixItems), ColorMatrixFlag.Default, ColorAdjustType.Default);



                                    gr.DrawImage(Params[ii].Image,
                                        new Rectangle(Convert.ToInt32(Params[ii].OffsetX), Convert.ToInt32(Params[ii].OffsetY), Params[ii].Image.Width,
                                         Params[ii].Image.Height), 0, 0, Params[ii].Image.Width, Params[ii].Image.Height,
                                        GraphicsUnit.Pixel, ia);


                                }
                            }
                        } //using (ImageAttributes ia = new ImageAttributes())


                    }
                }
                catch (Exception)
                {
                }
                finally
                {


                }
            }

            // Exceptions in the drawing block are swallowed. The result is null if cloning failed,
            // otherwise the canvas with whatever layers were drawn before the failure.
            return Dest;
        }



    }
}
