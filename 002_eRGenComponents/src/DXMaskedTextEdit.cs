/*
 * A DevExpress TextEdit that keeps its real text in _TextString. While it lacks focus, it shows a
 * copy where only the first BeginVisibleChars and last EndVisibleChars characters stay readable
 * and the rest become MaskCharacter. OnEnter puts the stored text back for editing. OnLeave stores
 * what was typed and masks it. OnTextChanged stores text set from outside and masks it at once if
 * the control is unfocused. Flags are raised around each Text assignment the control makes itself,
 * so the masked string is not saved back as the real text.
 */
using System;
using eRGenComponents;
using DevExpress.XtraEditors;

namespace eRGenComponents
{
    public class DXMaskedTextEdit : TextEdit
    {
        /// <summary>
        /// True only while OnEnter or OnLeave assigns Text, so OnTextChanged does not store that
        /// assignment.
        /// </summary>
        private bool _IsEditing;
        /// <summary>
        /// The unmasked text; while the control is unfocused, Text holds only the masked form.
        /// </summary>
        private string _TextString = string.Empty;
        /// <summary>
        /// Cleared only while OnTextChanged writes the masked string, so the nested TextChanged
        /// does not store it as real text.
        /// </summary>
        private bool _FireTextChangedEvent = true;
        private int _BeginVisibleChars;
        private int _EndVisibleChars;
        private char _MaskCharacter = '*';
        private System.ComponentModel.IContainer components = null;

        #region Constructor/Dispose

            public DXMaskedTextEdit()
            {
                InitializeComponent();
            }

            /// <summary>
            /// Adding to the container lets that container dispose this control along with its
            /// other components.
            /// </summary>
            public DXMaskedTextEdit(System.ComponentModel.IContainer container)
            {
                ///
                /// Required for Windows.Forms Class Composition Designer support
                ///
                container.Add(this);
                InitializeComponent();
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                    if (components != null)
                        components.Dispose();
                base.Dispose(disposing);
            }

        #endregion

        #region Main

            /// <summary>
            /// Obtiene y establece el número de caracteres que se verán del principio del texto
            /// </summary>
            public int BeginVisibleChars
            {
                get
                {
                    return _BeginVisibleChars;
                }
                set
                {
                    // Negative counts are stored as 0.
                    if (value < 0)
                        _BeginVisibleChars = 0;
                    else
                        _BeginVisibleChars = value;
                }
            }


            /// <summary>
            /// Obtiene y establece el número de caracteres que se verán del final del texto
            /// </summary>
            public int EndVisibleChars
            {
                get
                {
                    return _EndVisibleChars;
                }

                set
                {
                    if (value < 0)
                        _EndVisibleChars = 0;
                    else
                        _EndVisibleChars = value;
                }
            }

            /// <summary>
            /// Obtiene y establece el caracter que se mostrará cuando el textbox no tenga el foco
            /// </summary>
            public char MaskCharacter
            {
                get
                {
                    return _MaskCharacter;
                }
                set
                {
                    _MaskCharacter = value;
                }
            }

            protected override void OnEnter(EventArgs e)
            {
                // Restores the real text for editing; _IsEditing keeps OnTextChanged from treating
                // this assignment as new input.
                _IsEditing = true;
                this.Text = _TextString;
                _IsEditing = false;
                base.OnEnter(e);
            }

            protected override void OnTextChanged(EventArgs e)
            {
                base.OnTextChanged(e);
                // Any outside change to Text, typing included, is stored; it is replaced by its
                // masked form only while the control does not have the focus.
                if (!_IsEditing && _FireTextChangedEvent)
                {
                    _TextString = this.Text;
                    if (!this.ContainsFocus)
                    {
                        // Without this, the nested TextChanged from the next line would overwrite
                        // _TextString with the masked string.
                        _FireTextChangedEvent = false;
                        this.Text = MaskString(_TextString);
                        _FireTextChangedEvent = true;
                    }
                }
            }

            protected override void OnLeave(EventArgs e)
            {
                base.OnLeave(e);
                // The typed text is saved first, because after the next assignment Text holds only
                // the masked form.
                _TextString = this.Text;
                _IsEditing = true;
                this.Text = MaskString(_TextString);
                _IsEditing = false;
            }

            /// <summary>
            /// Example: with BeginVisibleChars 2, EndVisibleChars 3 and "1234567890", the parts are
            /// "12", five mask characters and "890", giving "12*****890". Lengths are tested on
            /// this.Text, which equals the argument at both call sites.
            /// </summary>
            private string MaskString(string sTextString)
            {
                string beginString = string.Empty;
                string hiddenString = string.Empty;
                string endString = string.Empty;
                try
                {
                    // If the visible ends cover the whole text, nothing is hidden; an empty text
                    // also returns unchanged here. If both counts are zero, every character is
                    // masked and the length is kept.
                    if (BeginVisibleChars + EndVisibleChars >= this.Text.Length)
                        return sTextString;
                    else if (BeginVisibleChars == 0 && EndVisibleChars == 0)
                        return new string(MaskCharacter, this.Text.Length);
                    else
                    {
                        beginString = sTextString.Substring(0, BeginVisibleChars);
                        // The middle is whatever remains after both visible ends; the next lines
                        // replace it with the same number of mask characters.
                        hiddenString = sTextString.Substring(BeginVisibleChars, sTextString.Length - EndVisibleChars - BeginVisibleChars);
                        endString = sTextString.Substring(sTextString.Length - EndVisibleChars, EndVisibleChars);
                        hiddenString = new string(MaskCharacter, hiddenString.Length);
                    }
                }
                catch (Exception ex)
                {

                }
                // If a Substring call throws, the pieces built before it are joined and returned.
                return beginString + hiddenString + endString;
            }

            #region Component Designer generated code

            /// <summary>
            /// Required method for Designer support - do not modify
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
                this.components = new System.ComponentModel.Container();
            }
            #endregion
    }

    #endregion
}
