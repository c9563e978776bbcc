using System.Drawing;
using System.Windows.Forms;

namespace Intel.Network {
    /// <summary>
    /// A Tree View that has owner drawn nodes.
    /// </summary>
    class CustomTreeView : TreeView {
        /// <summary>
        /// Only the text is owner drawn. Lines, glyphs and the selection background are still
        /// painted by the control.
        /// </summary>
        public CustomTreeView() : base() {
            this.DrawMode = TreeViewDrawMode.OwnerDrawText;
        }

        /// <summary>
        /// Custom colors apply only to the selected node. When the node is a phantom adapter,
        /// meaning its state has the PHANTOM flag, the text is drawn gray so it stands apart from
        /// adapters that are present. Every other node uses default painting.
        /// </summary>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e) {
            System.Drawing.Font nodeFont = e.Node.NodeFont;
            // A node with no font of its own inherits the tree's font.
            if (nodeFont == null) { nodeFont = e.Node.TreeView.Font; }

            // Checks whether this node's draw state carries Focused, which reflects keyboard focus
            // in the tree.
            bool hasFocus = (e.State & TreeNodeStates.Focused) == TreeNodeStates.Focused; //Control Has Focus

            // Color for selected text when tree has focus
            if (e.Node == e.Node.TreeView.SelectedNode & hasFocus) {
                // The state is looked up for the selected node, which this branch has already made
                // equal to e.Node.
                if ((PROSet.GetNode_mState(e.Node.TreeView.SelectedNode) & Intel.Network.MINIPORT_STATE.PHANTOM) == Intel.Network.MINIPORT_STATE.PHANTOM) {
                    // WhiteSmoke over the focused highlight reads dimmer than HighlightText, which
                    // marks the phantom entry.
                    TextRenderer.DrawText(e.Graphics, e.Node.Text, nodeFont, e.Bounds, Color.WhiteSmoke, TextFormatFlags.Default);
                } else {
                    TextRenderer.DrawText(e.Graphics, e.Node.Text, nodeFont, e.Bounds, SystemColors.HighlightText, TextFormatFlags.Default);
                }
                //Color for selected text when tree has no focus
            } else if (e.Node == e.Node.TreeView.SelectedNode & hasFocus == false) {
                // Without focus there is no highlight fill behind the text, so the usual GrayText
                // color marks a phantom adapter.
                if ((PROSet.GetNode_mState(e.Node.TreeView.SelectedNode) & Intel.Network.MINIPORT_STATE.PHANTOM) == Intel.Network.MINIPORT_STATE.PHANTOM) {
                    TextRenderer.DrawText(e.Graphics, e.Node.Text, nodeFont, e.Bounds, SystemColors.GrayText, TextFormatFlags.Default);
                } else {
                    // Without focus the text is drawn in normal window text color rather than
                    // highlight text.
                    TextRenderer.DrawText(e.Graphics, e.Node.Text, nodeFont, e.Bounds, SystemColors.WindowText, TextFormatFlags.Default);
                }
            } else {
                // Leaves unselected nodes to system drawing, so they keep standard colors whatever
                // their adapter state.
                e.DrawDefault = true; // Let the default paint for anything we dont want
            }
        }
    }
}
