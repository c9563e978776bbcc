/*
 * A PictureBox that acts as an image button. It swaps the shown image between a base, hover,
 * pressed and disabled image as mouse and enabled-state events arrive. It also shows a hand cursor
 * and an optional tooltip. Setting Image builds a faded disabled image. After a release, the hover
 * image comes back only if the pointer rested long enough to raise MouseHover.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Intel.Network {
	public class PictureButton : PictureBox {
		IContainer components;

		Image baseImage;
		Image hoverImage;
		Image clickImage;
		Image disabledImage;

		ToolTip toolTip;

		public new Image Image {
			get {
				return base.Image;
			} set {
				base.Image = value;
				baseImage = value;

				Bitmap image = new Bitmap(baseImage.Width, baseImage.Height);
				Graphics graphics = Graphics.FromImage(image);

				// The matrix is the identity except for its alpha scale, so each pixel keeps its
				// colour at 30% opacity; a fully opaque pixel ends with alpha 255 × 0.3 ≈ 76.
				ColorMatrix colorMatrix = new ColorMatrix();
				colorMatrix.Matrix33 = 0.3f;

				ImageAttributes imageAttributes = new ImageAttributes();
				imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

				graphics.DrawImage(baseImage, new Rectangle(0, 0, image.Width, image.Height), 0, 0, baseImage.Width, baseImage.Height, GraphicsUnit.Pixel, imageAttributes);

				graphics.Dispose();
				imageAttributes.Dispose();

				// This overwrites any DisabledImage set earlier, so a custom disabled image must
				// be assigned after Image.
				DisabledImage = image;
			}
		}

		public Image HoverImage {
			get {
				return hoverImage;
			} set {
				hoverImage = value;
			}
		}

		public Image ClickImage {
			get {
				return clickImage;
			} set {
				clickImage = value;
			}
		}

		public Image DisabledImage {
			get {
				return disabledImage;
			} set {
				disabledImage = value;
			}
		}

		string toolTipText = "";
		public string ToolTipText {
			get {
				return toolTipText;
			} set {
				toolTipText = value;
				toolTip.SetToolTip(this, toolTipText);
			}
		}

		public PictureButton() {
			this.InitializeComponent();
			toolTip = new ToolTip();

			MouseEnter += PictureButton_MouseEnter;
			MouseLeave += PictureButton_MouseLeave;

			MouseDown += PictureButton_MouseDown;
			MouseUp += PictureButton_MouseUp;

			MouseHover += PictureButton_MouseHover;
			EnabledChanged += PictureButton_EnabledChanged;
		}

		private void PictureButton_EnabledChanged(object sender, System.EventArgs e) {
			// When the button is enabled again it goes back to baseImage, and the image stays as
			// it is if Image was never set.
			if (!Enabled && disabledImage != null) {
				base.Image = disabledImage;
			} else {
				if (baseImage != null) {
					base.Image = baseImage;
				}
			}
		}

		/// <summary>
		/// Only MouseHover sets this, after the pointer rests on the control, and MouseLeave clears
		/// it.
		/// </summary>
		bool bIsHovering;
		private void PictureButton_MouseHover(object sender, System.EventArgs e) {
			bIsHovering = true;
		}

		private void PictureButton_MouseUp(object sender, MouseEventArgs e) {
			if (baseImage != null) {
				// After a release, the hover image takes priority over the disabled image.
				if (hoverImage != null && bIsHovering) {
					base.Image = hoverImage;
				} else if (!Enabled && disabledImage != null) {
					base.Image = disabledImage;
				} else {
					if (baseImage != null) {
						base.Image = baseImage;
					}
				}
			}
		}

		private void PictureButton_MouseDown(object sender, MouseEventArgs e) {
			// Without a ClickImage, pressing leaves the current image in place.
			if (clickImage != null) {
				base.Image = clickImage;
			}
		}

		private void PictureButton_MouseLeave(object sender, System.EventArgs e) {
			// Puts back the arrow cursor that MouseEnter replaced with a hand.
			this.Cursor = Cursors.Arrow;

			if (!Enabled && disabledImage != null) {
				base.Image = disabledImage;
			} else if (baseImage != null) {
				base.Image = baseImage;
			}

			bIsHovering = false;
		}

		private void PictureButton_MouseEnter(object sender, System.EventArgs e) {
			this.Cursor = Cursors.Hand;
			if (hoverImage != null) {
				base.Image = hoverImage;
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
	}
}
