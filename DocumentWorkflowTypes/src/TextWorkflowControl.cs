namespace DocumentWorkflow.Types
{
    using System;

    /// <summary>
    /// Kontrolka typu "Text" podstawowa kontrolka typu wpisz tekst
    /// </summary>
    public class TextWorkflowControl : SimpleWorkflowControlWithRelatedControls
    {
        private int? _maxLength;

        /// <summary>
        /// Maksymalna ilość znaków, która można wpisać
        /// </summary>
        public int? MaxLength
        {
            // Effective length is capped at 900: null gives 900, 2000 gives 900, 50 gives 50. The
            // raw value above 900 is kept in the field.
            get { return Math.Min(_maxLength ?? 900, 900); }
            set
            {
                _maxLength = value;
                NotifyOfPropertyChange(() => MaxLength);
            }
        }

        /// <summary>
        /// Ilość wiersze (tylko wybrane powyżej liczby większej niż 1) określa rodzaj kontrolki (np. do wpisywania adresu URL lub zawartości wieloliniowej np list szkolny)
        /// </summary>
        private int _multiLine = 1;

        /// <summary>
        /// Line count, 1 by default; values above 1 select a multi-line editor.
        /// </summary>
        public int MultiLine
        {
            get { return _multiLine; }
            set
            {
                _multiLine = value;
                NotifyOfPropertyChange(() => MultiLine);
            }
        }

        private ScrollBarsType _scrollBars;

        /// <summary>
        /// Opisuje, które scroll bary są widoczne dla kontrolki
        /// </summary>
        public ScrollBarsType ScrollBars
        {
            get { return _scrollBars; }
            set
            {
                _scrollBars = value;
                NotifyOfPropertyChange(() => ScrollBars);
            }
        }

        public TextWorkflowControl()
        {
        }

        public override ControlType GetControlType()
        {
            return ControlType.String;
        }

        public override string ToString()
        {
            return string.Format("[Text] \"{0}\"", Name);
        }
    }
}
