/*
 * Shows an image inside a box, either stretched over the content rectangle or drawn at a point
 * chosen by a nine-way alignment. GetImageSize turns the image's physical dimension into 300 units
 * per inch, and GetImagePosition uses that size to place the image within the content rectangle.
 * PaintContent then draws it according to the size mode. Render creates a copy carrying the image,
 * alignment and size mode and adds it to the engine's current production page, so
 * Page.RenderInstance must have set that page first.
 */
using System.Drawing;


using System.ComponentModel;
using System.Drawing.Design;

using JalveVex.Basics;
using JalveVex.Basics.Drawing;
using JalveVex.Reporting.View;
using JalveVex.Reporting.Rendering;
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.DOM {
    [ToolboxBitmap(typeof(JalveVex.Reporting.DOM.Picture))]
    public class Picture : Box {
        private Image image=null;
        private ContentAlignment imageAlign=ContentAlignment.MiddleCenter;
        private PictureSizeMode sizeMode=PictureSizeMode.Stretch;


        /// <summary>
        /// Image to display.
        /// </summary>
        [ReportBindable]
        [Stored(StoredModes.Entity)]
        [Category("Appearance")]
        [DefaultValue(null)]
        public Image Image {
            get {
                return image;
            }
            set {
                image = value;
            }
        }


        /// <summary>
        /// Allignment of the image.
        /// </summary>
        [Category("Appearance")]
        [Stored(StoredModes.Value)]
        [DefaultValue(ContentAlignment.MiddleCenter)]
        [ReportBindable]
        public ContentAlignment ImageAlign {
            get {
                return imageAlign;
            }
            set {
                imageAlign = value;
            }
        }

        /// <summary>
        /// Size mode of the picture control.
        /// </summary>
        [ReportBindable]
        [Stored(StoredModes.Value)]
        [DefaultValue(PictureSizeMode.Stretch)]
        [Category("Appearance")]
        public PictureSizeMode SizeMode {
            get {
                return sizeMode;
            }
            set {
                sizeMode = value;
            }
        }


        /// <summary>
        /// Converts the image's physical dimension to 300 units per inch by dividing by the
        /// resolution in dots per inch. For a 600 by 300 pixel bitmap at 96 dpi, that gives 6.25 by
        /// 3.125 inches, or 1875 by 937.5 units. Requires Image to be set.
        /// </summary>
        public Vector GetImageSize() {
            Vector size = (Vector) Image.PhysicalDimension;
            size.X /= Image.HorizontalResolution;
            size.Y /= Image.VerticalResolution;
            size *= 300;
            return size;
        }


        /// <summary>
        /// Offset of the image's top-left corner from the content rectangle's corner. Left and top
        /// alignments give 0, center gives half the free space, and right and bottom give all of
        /// it. With content width 1000 and image width 400, center yields X 300 and right yields X
        /// 600. An image larger than the box gets a negative offset.
        /// </summary>
        public Vector GetImagePosition() {
            Vector size=new Vector();
            Vector imageSize=GetImageSize();

            switch (ImageAlign) {
                case ContentAlignment.BottomCenter: {
                    size.X = (ContentRectangle.Width - imageSize.Width) / 2;
                    size.Y = ContentRectangle.Height - imageSize.Height;
                    break;
                }
                case ContentAlignment.BottomLeft: {
                    size.X = 0;
                    size.Y = ContentRectangle.Height - imageSize.Height;
                    break;
                }
                case ContentAlignment.BottomRight: {
                    size.X = ContentRectangle.Width - imageSize.Width;
                    size.Y = ContentRectangle.Height - imageSize.Height;
                    break;
                }
                case ContentAlignment.MiddleCenter: {
                    size.X = (ContentRectangle.Width - imageSize.Width) / 2;
                    size.Y = (ContentRectangle.Height - imageSize.Height) / 2;
                    break;
                }
                case ContentAlignment.MiddleLeft: {
                    size.X = 0;
                    size.Y = (ContentRectangle.Height - imageSize.Height) / 2;
                    break;
                }
                case ContentAlignment.MiddleRight: {
                    size.X = ContentRectangle.Width - imageSize.Width;
                    size.Y = (ContentRectangle.Height - imageSize.Height) / 2;
                    break;
                }
                case ContentAlignment.TopCenter: {
                    size.X = (ContentRectangle.Width - imageSize.Width) / 2;
                    size.Y = 0;
                    break;
                }
                case ContentAlignment.TopLeft: {
                    size.X = 0;
                    size.Y = 0;
                    break;
                }
                case ContentAlignment.TopRight: {
                    size.X = ContentRectangle.Width - imageSize.Width;
                    size.Y = 0;
                    break;
                }
            }
            return size;
        }


        /// <summary>
        /// Paints nothing without an image. Stretch fills the content rectangle. Normal adds the
        /// content rectangle's origin to the aligned offset and draws the image at that point. Only
        /// these two size modes draw anything.
        /// </summary>
        protected override void PaintContent(PaintArguments args) {
            Graphics g = args.Graphics;
            VectorRect rect=ContentRectangle;
            if (image != null) {
                switch (sizeMode) {
                    case PictureSizeMode.Stretch: {
                        g.DrawImage(image, rect);
                        break;
                    }
                    case PictureSizeMode.Normal: {
                        Vector position=GetImagePosition();
                        position.X += rect.X;
                        position.Y += rect.Y;
                        g.DrawImage(image, position);
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// The produced picture shares the same Image instance, since the setter stores the
        /// reference it is given.
        /// </summary>
        protected override void PopulateProperties(ReportControl production) {
            base.PopulateProperties(production);
            Picture pic=production as Picture;
            pic.Image = Image;
            pic.ImageAlign = ImageAlign;
            pic.SizeMode = SizeMode;
        }


        /// <summary>
        /// The produced control is placed by RenderLocation and then added to the engine's current
        /// production page.
        /// </summary>
        public override void Render() {
            Picture production = new Picture();
            PopulateProperties(production);
            RenderLocation(production);
            Engine.ProductionPage.Controls.Add(production);
        }
    }
}
