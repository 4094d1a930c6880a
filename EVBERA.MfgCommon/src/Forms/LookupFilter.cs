/*
 * Holds one column filter for a lookup grid and creates the WinForms editor controls for it
 * according to its type. Initialize builds one editor for Bool and Text, two for Date and Number,
 * and none for Other. Each editor's change events are forwarded as OnRefresh, an Enter key press
 * as OnResetFilter, and a mouse double-click as OnDoubleClick. The owner places the editors with
 * SetControlBounds and resets their values with Clear.
 */
namespace EVBERA.MfgCommon.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;
    using System.Drawing;

    /// <summary>
    /// Selects which editor Initialize creates; Other gets no control at all, so both Control and
    /// Control2nd stay null.
    /// </summary>
    public enum LookupFilterTypes
    {
        Other,
        Bool,
        Date,
        Number,
        Text
    }

    /// <summary>
    /// The member names also serve as the Name of each editor control, which is how the
    /// double-click handler tells the two editors apart.
    /// </summary>
    public enum LookupFilterControl
    {
        FilterBase,
        Filter2nd
    }

    /// <summary>
    /// Sent as the EventArgs of OnDoubleClick, with the filter itself as sender, and records which
    /// of the two editors was clicked.
    /// </summary>
    public class LookupFilterDoubleClickEventArgs : EventArgs
    {
        private LookupFilter filter;
        private LookupFilterControl controlType;

        public LookupFilterDoubleClickEventArgs(LookupFilter filter, LookupFilterControl controlType)
        {
            Filter      = filter;
            ControlType = controlType;
        }

        public LookupFilter Filter
        {
            get { return (filter); }
            set { filter = value; }
        }

        public LookupFilterControl ControlType
        {
            get { return (controlType); }
            set { controlType = value; }
        }
    }

    public class LookupFilter
    {
        private LookupFilterTypes    filterType;
        private Wildcards            filterWildcards;
        private Control              filterControl;
        private Control              filterControl2nd;

        public LookupFilter(LookupFilterTypes filterType, int index, string fieldName)
        {
            // Type must be set before Initialize runs, because Initialize branches on it.
            Type      = filterType;
            Index     = index;
            Name      = fieldName;

            Initialize();
        }

        private void Initialize()
        {
            // Starting from null means an Other filter ends with no editors, which
            // SetControlBounds and Clear then skip.
            Control      = null;
            Control2nd   = null;
            ApplyWildcard = Wildcards.AfterOnly;

            if (Type == LookupFilterTypes.Bool)
            {
                // A three-state box that starts Indeterminate, the same state Clear restores, so
                // "not set" stays distinct from checked and unchecked.
                Control = new CheckBox();
                ((CheckBox) Control).CheckState = CheckState.Indeterminate;
                ((CheckBox) Control).ThreeState = true;
                ((CheckBox) Control).CheckStateChanged += new EventHandler(OnChangedHandler);
                ((CheckBox) Control).CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
                ((CheckBox) Control).KeyPress += OnKeyPressHandler;
            }
            else if (Type == LookupFilterTypes.Date)
            {
                // The picker shows a checkbox and starts unchecked, which is the state Clear
                // returns it to.
                Control = new DateTimePicker();
                ((DateTimePicker) Control).ShowCheckBox = true;
                ((DateTimePicker) Control).Checked = false;
                ((DateTimePicker) Control).ValueChanged += new EventHandler(OnChangedHandler);
                ((DateTimePicker) Control).KeyPress += OnKeyPressHandler;

                // Date filters get a second picker with the same setup, placed by SetControlBounds
                // and reset by Clear together with the first.
                Control2nd = new DateTimePicker();
                ((DateTimePicker) Control2nd).ShowCheckBox = true;
                ((DateTimePicker) Control2nd).Checked = false;
                ((DateTimePicker) Control2nd).ValueChanged += new EventHandler(OnChangedHandler);
                ((DateTimePicker) Control2nd).KeyPress += OnKeyPressHandler;
            }
            else if (Type == LookupFilterTypes.Number)
            {
                Control = new TextBox();
                ((TextBox) Control).TextChanged += new EventHandler(OnChangedHandler);
                ((TextBox) Control).KeyPress += OnKeyPressHandler;

                // Number filters likewise get a second text box, so Clear can empty both.
                Control2nd = new TextBox();
                ((TextBox) Control2nd).TextChanged += new EventHandler(OnChangedHandler);
                ((TextBox) Control2nd).KeyPress += OnKeyPressHandler;
            }
            else if (Type == LookupFilterTypes.Text)
            {
                Control = new TextBox();
                ((TextBox) Control).TextChanged += new EventHandler(OnChangedHandler);
                ((TextBox) Control).KeyPress += OnKeyPressHandler;
            }

            if (Control != null)
            {
                // Enum ToString yields "FilterBase" here and "Filter2nd" below, which
                // OnMouseDoubleClickHandler compares against.
                Control.Name = LookupFilterControl.FilterBase.ToString();
                Control.MouseDoubleClick += OnMouseDoubleClickHandler;
            }

            if (Control2nd != null)
            {
                Control2nd.Name = LookupFilterControl.Filter2nd.ToString();
                Control2nd.MouseDoubleClick += OnMouseDoubleClickHandler;
            }
        }

        private void OnMouseDoubleClickHandler(object sender, MouseEventArgs e)
        {
            LookupFilterControl ctrl = LookupFilterControl.FilterBase;
            // Any sender not named Filter2nd is reported as FilterBase.
            if (((Control) sender).Name.Equals(LookupFilterControl.Filter2nd.ToString()))
            {
                ctrl = LookupFilterControl.Filter2nd;
            }
            OnDoubleClickHandler(new LookupFilterDoubleClickEventArgs(this, ctrl));
        }

        private EventHandler _onDoubleClickHandler;
        public event EventHandler OnDoubleClick
        {
            // Explicit accessors keep the subscriber list in a private delegate field that
            // OnDoubleClickHandler invokes when it is not null.
            add    { _onDoubleClickHandler = (EventHandler) Delegate.Combine(_onDoubleClickHandler, value); }
            remove { _onDoubleClickHandler = (EventHandler) Delegate.Remove(_onDoubleClickHandler, value);  }
        }
        private void OnDoubleClickHandler(LookupFilterDoubleClickEventArgs ea)
        {
            if (_onDoubleClickHandler != null)
                _onDoubleClickHandler(this, ea);
        }

        private EventHandler _onChangedHandler;
        internal event EventHandler OnRefresh
        {
            add    { _onChangedHandler = (EventHandler) Delegate.Combine(_onChangedHandler, value); }
            remove { _onChangedHandler = (EventHandler) Delegate.Remove(_onChangedHandler, value);  }
        }
        /// <summary>
        /// Every value change in any editor is re-raised with this filter as sender, not with the
        /// individual control.
        /// </summary>
        internal void OnChangedHandler(object sender, EventArgs ea)
        {
            if (_onChangedHandler != null)
                _onChangedHandler(this, ea);
        }

        private EventHandler _onKeyPressHandler;
        internal event EventHandler OnResetFilter
        {
            add    { _onKeyPressHandler = (EventHandler) Delegate.Combine(_onKeyPressHandler, value); }
            remove { _onKeyPressHandler = (EventHandler) Delegate.Remove(_onKeyPressHandler, value);  }
        }
        internal void OnKeyPressHandler(object sender, KeyPressEventArgs ea)
        {
            // Only the Enter key raises OnResetFilter; all other keys are ignored.
            if (ea.KeyChar == '\r' && _onKeyPressHandler != null)
                _onKeyPressHandler(this, ea);
        }

        /// <summary>
        /// location gives the left edge and width, and top gives the vertical position of the first
        /// editor.
        /// </summary>
        internal void SetControlBounds(Rectangle location, int top, int tabIndex)
        {
            if (Type == LookupFilterTypes.Other)
                return;

            // An empty rectangle hides both editors instead of moving them.
            if (location.IsEmpty)
            {
                Control.Visible = false;
                Control.SendToBack();
                if (Control2nd != null)
                    Control2nd.Visible = false;
                return;
            }

            Control.Visible  = true;
            Control.Width    = location.Width;
            Control.Location = new Point(location.Left, top);
            Control.TabIndex = tabIndex;

            if (Control2nd != null)
            {
                Control2nd.Visible  = Control.Visible;
                Control2nd.Width    = Control.Width;
                // The second editor sits directly above the first: with top 40 and an editor
                // height of 20 it lands at y 20, and its tab index follows, 5 becomes 6.
                Control2nd.Location = new Point(location.Left, top - Control.Size.Height);
                Control2nd.TabIndex = Control.TabIndex + 1;
            }
        }

        public LookupFilterTypes Type
        {
            get { return (filterType); }
            set { filterType = value;  }
        }

        public Wildcards ApplyWildcard
        {
            get { return (filterWildcards); }
            set { filterWildcards = value; }
        }

        public Control Control
        {
            get { return (filterControl); }
            set { filterControl = value;  }
        }

        /// <summary>
        /// Does nothing for Other filters, which have no editor.
        /// </summary>
        public void Clear()
        {
            if (Control == null)
                return;

            switch (Type)
            {
                case LookupFilterTypes.Bool:   ((CheckBox)Control).CheckState       = CheckState.Indeterminate; break;
                // Date and Number filters always have a second editor, created in Initialize, so
                // casting Control2nd here is valid.
                case LookupFilterTypes.Date:   ((DateTimePicker)Control).Checked    = false; ((DateTimePicker)Control2nd).Checked    = false; break;
                case LookupFilterTypes.Number: ((TextBox)Control).Text              = string.Empty; ((TextBox)Control2nd).Text       = string.Empty; break;
                case LookupFilterTypes.Text:   ((TextBox)Control).Text              = string.Empty; break;
            }
        }

        public Control Control2nd
        {
            get { return (filterControl2nd); }
            set { filterControl2nd = value;  }
        }

        private int filterIndex;
        public int Index
        {
            get { return (filterIndex); }
            private set { filterIndex = value;  }
        }

        private string filterName;
        public string Name
        {
            get { return (filterName); }
            private set { filterName = value;  }
        }
    }
}
