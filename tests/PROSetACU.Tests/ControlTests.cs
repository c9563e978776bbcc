/*
 * These tests check two custom controls by calling their protected handlers through Raise, given a
 * handler name and its event args. The picture button is expected to swap the image it shows as
 * the pointer enters, presses, releases and hovers, and to hold a derived disabled image while
 * disabled. The multi-row label is expected to insert line breaks only once AutoSize is on and a
 * row count is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Intel.Network;
using Xunit;
using static PROSetACU.Tests.TestMachine;

namespace PROSetACU.Tests
{
    /// <summary>
    /// J12: the first commit's own controls.
    /// </summary>
    public class ControlTests
    {
        [Fact]
        public void J12_PictureButtonShowsHoverClickAndDisabledImages()
        {
            // All bitmaps are 4x4, and only Base is painted, so Hover and Pressed are told apart
            // by reference through Assert.Same.
            using (var Base = new Bitmap(4, 4))
            using (var Hover = new Bitmap(4, 4))
            using (var Pressed = new Bitmap(4, 4))
            using (var Button = new PictureButton())
            {
                Graphics.FromImage(Base).Clear(Color.Red);
                Button.Image = Base;
                // Assigning Image builds DisabledImage, which at this pixel has alpha 76 where the
                // opaque red base has full alpha.
                Assert.Equal(76, ((Bitmap)Button.DisabledImage).GetPixel(1, 1).A);
                Button.HoverImage = Hover;
                Button.ClickImage = Pressed;

                Raise(Button, "OnMouseEnter", EventArgs.Empty);
                Assert.Same(Hover, ((PictureBox)Button).Image);
                Raise(Button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Same(Pressed, ((PictureBox)Button).Image);
                Raise(Button, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Same(Base, ((PictureBox)Button).Image);
                // After a plain enter, down and up, the button shows Base. After OnMouseHover, the
                // same mouse-up shows Hover.
                Raise(Button, "OnMouseHover", EventArgs.Empty);
                Raise(Button, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Same(Hover, ((PictureBox)Button).Image);

                // Mouse leave while disabled must not replace DisabledImage. Re-enabling restores
                // Base, not Hover.
                Button.Enabled = false;
                Assert.Same(Button.DisabledImage, ((PictureBox)Button).Image);
                Raise(Button, "OnMouseLeave", EventArgs.Empty);
                Assert.Same(Button.DisabledImage, ((PictureBox)Button).Image);
                Button.Enabled = true;
                Assert.Same(Base, ((PictureBox)Button).Image);
            }
        }

        [Fact]
        public void J12_MultiRowLabelBreaksTextIntoRows()
        {
            using (var Label = new MultiRowLabel())
            {
                Label.Text = "one two three four five six";
                Assert.Equal("one two three four five six", Label.Text);
                // Breaks end each row with its trailing space. With three rows, the words split
                // 3/1/2. With two rows, they split 3/3.
                Label.AutoSize = true;
                Label.RowCount = 3;
                Assert.Equal("one two three \nfour \nfive six", Label.Text);
                Label.RowCount = 2;
                Assert.Equal("one two three \nfour five six", Label.Text);
                // Text without spaces has no break point and stays whole. With AutoSize off, text
                // is stored unbroken.
                Label.Text = "nospaceshere";
                Assert.Equal("nospaceshere", Label.Text);
                Label.AutoSize = false;
                Label.Text = "one two three four";
                Assert.Equal("one two three four", Label.Text);
            }
        }
    }
}
