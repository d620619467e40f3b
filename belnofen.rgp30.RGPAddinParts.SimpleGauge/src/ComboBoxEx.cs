/*
 * Extends ComboBox to raise OnSelectedChanged carrying both the newly selected text and the
 * previously selected text, storing each selection for the next event.
 */
using System;
using System.Windows.Forms;

using belnofen.rgp30.RGPAddinParts;

namespace belnofen.rgp30.RGPAddinParts.SimpleGauge {
    public class ComboBoxEx : ComboBox {
        public event SelectedChangedDelegate OnSelectedChanged;

        /// <summary>
        /// Starts empty, so the first selection change reports "" as the previous text.
        /// </summary>
        private string _prevText = "";
        protected override void OnSelectedIndexChanged(EventArgs e) {
            if (this.OnSelectedChanged != null) {
                this.OnSelectedChanged(
                this,
                new SelectedIndexChangedEventArgs(SelectedItem as string, _prevText));
            }

            base.OnSelectedIndexChanged(e);
            // Stored only after handlers run, so they still see the old value; items that are not
            // strings store null.
            _prevText = SelectedItem as string;
        }

    }

    public class SelectedIndexChangedEventArgs : EventArgs {
        public string Text { get; private set; } = "";
        public string PrevText { get; private set; } = "";
        public SelectedIndexChangedEventArgs(string text,string prev) {
            this.Text = text;
            this.PrevText = prev;
        }
    }



}
