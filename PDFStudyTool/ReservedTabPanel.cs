using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

namespace PDFStudyTool
{
    // Tab strip that keeps ReservedRight pixels free on its right edge, so
    // the tabs are measured and arranged within the remaining width only.
    internal partial class ReservedTabPanel : TabPanel
    {
        public double ReservedRight { get; set; }

        protected override Size MeasureOverride(Size availableSize)
        {
            // Uses the offered width, then frees ReservedRight; clamped so a large reserve never
            // gives a negative width.
            double ownWidth = Math.Max(0, availableSize.Width - ReservedRight);
            // Also takes off the parent's padding, e.g. 400 wide, 120 reserved and 10 padding
            // leaves 270.
            ownWidth = Math.Max(0, ownWidth - ComputeParentPadding().Width);
            Size desired = base.MeasureOverride(new Size(ownWidth, availableSize.Height));
            // Reports the tabs' own width, at most what the panel holds.
            return new Size(Math.Min(ownWidth, desired.Width), desired.Height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Arrange uses the final width rather than ActualWidth, so the reserve is taken from
            // the width actually given.
            double ownWidth = Math.Max(0, finalSize.Width - ReservedRight);
            ownWidth = Math.Max(0, ownWidth - ComputeParentPadding().Width);
            Size result = base.ArrangeOverride(new Size(ownWidth, finalSize.Height));
            // Clips are cleared only on visible children; collapsed ones keep theirs.
            foreach (UIElement child in InternalChildren)
                if (child.Visibility == Visibility.Visible)
                    child.Clip = null;
            return result;
        }

        /// <summary>
        /// The padding of the element that holds the panel: left plus right, top plus bottom.
        /// </summary>
        private Size ComputeParentPadding()
        {
            Thickness padding = System.Windows.Media.VisualTreeHelper.GetParent(this) switch
            {
                System.Windows.Controls.Border border => border.Padding,
                System.Windows.Controls.Control control => control.Padding,
                _ => new Thickness(),
            };
            return new Size(padding.Left + padding.Right, padding.Top + padding.Bottom);
        }
    }
}
