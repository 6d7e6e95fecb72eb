/*
 * A NumericUpDown that shows a unit after the number and strips it again before the number is
 * read. UpdateEditText appends a space and Unit to the text the base control formats, and
 * ValidateEditText trims characters off the end until the rest parses as a float, then passes that
 * trimmed text to the base validation.
 */
using System.Windows.Forms;

namespace NoteEditEngine
{
    using System.ComponentModel;

    public class CustomNumericUpDown : NumericUpDown
    {
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        public string Unit { get; set; }

        public CustomNumericUpDown()
        {
            InitializeComponent();
        }

        protected override void UpdateEditText()
        {
            base.UpdateEditText();
            this.ChangingText = true;
            this.Text = this.Text + " " + this.Unit;
        }

        protected override void ValidateEditText()
        {
            // Validata Text -> Numerical
            string str = this.Text;

            float f = 0;
            // 숫자로 변경될 때까지 마지막 문자로부터 제거
            while (!float.TryParse(str, out f))
            {
                // For "12.5 cm" the loop drops characters from the end until "12.5 " parses; text
                // with no numeric prefix shrinks to an empty string, and the loop stops there.
                if (str.Length == 0) break;
                str = str.Substring(0, str.Length - 1);
            }

            // 재조합된 문자열과 다른 경우 다시 대입
            if (str != this.Text)
            {
                this.ChangingText = true;
                this.Text = str;
            }

            base.ValidateEditText();
        }
    }
}
