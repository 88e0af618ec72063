/*
 * Hosts a NumericUpDown as a ToolStrip item and re-raises the inner control's ValueChanged as this
 * item's own ValueChanged event, so callers subscribe to the item rather than to the hosted
 * control.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace alroVan
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip)]
    public class ToolStripNumberControl : ToolStripControlHost
    {
        public ToolStripNumberControl()
            : base(new NumericUpDown())
        {
        }

        /// <summary>
        /// The cast means only a NumericUpDown may be hosted here; the base constructor call
        /// guarantees that.
        /// </summary>
        protected override void OnSubscribeControlEvents(Control control)
        {
            base.OnSubscribeControlEvents(control);
            ((NumericUpDown)control).ValueChanged += new EventHandler(OnValueChanged);
        }

        protected override void OnUnsubscribeControlEvents(Control control)
        {
            base.OnUnsubscribeControlEvents(control);
            ((NumericUpDown)control).ValueChanged -= new EventHandler(OnValueChanged);
        }

        public event EventHandler ValueChanged;

        public Control NumericUpDownControl
        {
            get
            {
                return Control as NumericUpDown;
            }
        }

        /// <summary>
        /// Forwards the event with this item as sender, so handlers receive the ToolStrip item
        /// rather than the inner control; nothing happens when no handler is attached.
        /// </summary>
        public void OnValueChanged(Object sender, EventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }
    }
}
