using System.Drawing;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Struktura pro parametry parametry slučování
    /// </summary>
    public struct MergeImageParameters
    {
        /// <summary>
        /// Konstruktor s parametry
        /// </summary>
        /// <param name="Alpha"></param>
        /// <param name="Image"></param>
        /// <param name="ClearColor"></param>
        /// <param name="OffsetX"></param>
        /// <param name="OffsetY"></param>
        public MergeImageParameters(float Alpha, Image Image, Color ClearColor, float OffsetX, float OffsetY)
        {
            this.mAlpha = Alpha;
            this.mImage = Image;
            this.mColor = ClearColor;            
            this.mOffsetX = OffsetX;
            this.mOffsetY = OffsetY;
        }
        /// <summary>
        /// This is a struct, so copies are made on assignment. Setting a property on a copy does
        /// not change the original.
        /// </summary>
        private float mAlpha;
        private Image mImage;
        private Color mColor;
        private float mOffsetX;
        private float mOffsetY;

        /// <summary>
        /// Parametry s výchozím nastavením
        /// </summary>
        public static MergeImageParameters Default
        {
            get
            {
                // The defaults are full opacity, no image, a fully opaque teal as the clear
                // colour, and no offset. Any code that merges must cope with Image being null.
                return new MergeImageParameters(1f, null, Color.FromArgb(255, 0, 128, 128), 0f, 0f);
            }
        }

        /// <summary>
        /// Posunutí obrázku ve směru osy X
        /// </summary>
        public float OffsetX
        {
            get { return this.mOffsetX; }
            set { this.mOffsetX = value; }
        }

        /// <summary>
        /// Posunutí obrázku ve směru osy Y
        /// </summary>
        public float OffsetY
        {
            get { return this.mOffsetY; }
            set { this.mOffsetY = value; }
        }

        /// <summary>
        /// Transparentnost mergu 0-1
        /// </summary>
        public float Alpha
        {
            // No range is enforced. The comment gives 0 to 1, but any float is stored as it is.
            get { return this.mAlpha; }
            set { this.mAlpha = value; }
        }

        /// <summary>
        /// Obrázek ke sloučení
        /// </summary>
        public Image Image
        {
            get { return this.mImage; }
            set { this.mImage = value; }
        }

        /// <summary>
        /// Barva která bude v obrázku vymazána (nastavena na transparentní)
        /// </summary>
        public Color ClearColor
        {
            // The property name does not match the field; ClearColor reads and writes mColor.
            get { return this.mColor; }
            set { this.mColor = value; }
        }
    }

}
