// Stand-in for the ZBCommonControls control library: thin subclasses of the WinForms controls that hold
// the members the installer's designers set. Rounded corners, gradients and styles are kept, not drawn.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZBCommonControls {
    public enum GradientStyle { Flat }
    public enum TypeAllowed { Alphanumeric }
    public enum DecimalCharacter { Comma }

    public class CornersProperty {
        public byte BottomLeft, BottomRight, TopLeft, TopRight;
    }

    public class StyleDropDownProperty {
    }

    public class StyleTextBoxProperty {
        public Color BackColor, BorderColor, TextColor;
        public int BorderWidth;
        public Font Font;
        public GradientStyle GradientStyle;
    }

    public class GradientInfoProperty {
        public int Angle;
        public Color Color1, Color2;
        public GradientStyle Style;
    }

    public class StyleButtonProperty {
        public Color BorderColor, TextColor;
        public int BorderWidth;
        public Font Font;
        public GradientInfoProperty GradientInfo = new GradientInfoProperty();
    }

    public class ComboBox : System.Windows.Forms.ComboBox {
        private List<string> keys = new List<string>();
        public CornersProperty Corners = new CornersProperty();
        public bool InvalidateStyles;
        public StyleDropDownProperty StyleDisabled, StyleError, StyleFocused, StyleNormal;

        public ComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public void AddItem(string name, string key)
        {
            keys.Add(key);
            Items.Add(name);
        }

        public void SelectItem(string key)
        {
            SelectedIndex = keys.IndexOf(key);
        }

        public string SelectedKey {
            get { return SelectedIndex < 0 ? null : keys[SelectedIndex]; }
        }
    }

    public class ZBTextBox : TextBox {
        public CornersProperty Corners = new CornersProperty();
        public TypeAllowed DataType;
        public bool HideWhenDisabled, InvalidateStyles;
        public char ScapeChar;
        public DecimalCharacter Separator;
        public StyleTextBoxProperty StyleDisabled = new StyleTextBoxProperty(), StyleError = new StyleTextBoxProperty(),
            StyleFocused = new StyleTextBoxProperty(), StyleNormal = new StyleTextBoxProperty();

        public bool MultiLine {
            get { return Multiline; }
            set { Multiline = value; }
        }

        public ScrollBars ScrollBar {
            get { return ScrollBars; }
            set { ScrollBars = value; }
        }
    }

    public class Button : System.Windows.Forms.Button {
        public CornersProperty Corners = new CornersProperty();
        public Point DropDownLocation;
        public bool DropDownVisible, InvalidateStyles;
        public Image Icon;
        public StyleButtonProperty StyleClick = new StyleButtonProperty(), StyleDisabled = new StyleButtonProperty(),
            StyleFocus = new StyleButtonProperty(), StyleNormal = new StyleButtonProperty(), StyleOver = new StyleButtonProperty();

        public Image BackgroundTexture {
            get { return BackgroundImage; }
            set { BackgroundImage = value; }
        }
    }

    public class ProgressBar : System.Windows.Forms.ProgressBar {
        //
        // Porcentaje de avance; puede asignarse desde otro hilo
        //
        public float Percentage {
            get { return Value; }
            set
            {
                if (InvokeRequired) Invoke(new Action(() => Percentage = value));
                else Value = (int)value;
            }
        }
    }
}
