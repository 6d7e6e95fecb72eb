using System.Windows.Forms;

namespace PowerCam
{
    /// <summary>
    /// The strings of res.xml, read by BasicUtility.Lang (section = form name, id = key).
    /// </summary>
    public static class Lang
    {
        public static string GetResource(string strSection, string strKey, string strDefault)
        {
            return BasicUtility.Lang.GetResource(strSection, strKey, strDefault);
        }

        /// <summary>
        /// Gives the form, its controls, menu and tool strip items and list columns the texts of
        /// the form's section: the form's own under its name, each other under its Name. What
        /// res.xml does not have keeps the designer's text.
        /// </summary>
        public static void FormCultureLanguage(Form frm)
        {
            frm.Text = GetResource(frm.Name, frm.Name, frm.Text);
            SetControlTexts(frm.Name, frm.Controls);
            if (frm.ContextMenuStrip != null)
                SetItemTexts(frm.Name, frm.ContextMenuStrip.Items);
        }

        private static void SetControlTexts(string strSection, Control.ControlCollection controls)
        {
            foreach (Control ctrl in controls)
            {
                if (ctrl.Name != "")
                    ctrl.Text = GetResource(strSection, ctrl.Name, ctrl.Text);
                if (ctrl is ToolStrip)
                    SetItemTexts(strSection, ((ToolStrip)ctrl).Items);
                if (ctrl is ListView)
                {
                    foreach (ColumnHeader ch in ((ListView)ctrl).Columns)
                    {
                        if (ch.Name != "")
                            ch.Text = GetResource(strSection, ch.Name, ch.Text);
                    }
                }
                if (ctrl.ContextMenuStrip != null)
                    SetItemTexts(strSection, ctrl.ContextMenuStrip.Items);
                SetControlTexts(strSection, ctrl.Controls);
            }
        }

        private static void SetItemTexts(string strSection, ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                if (item.Name != "")
                    item.Text = GetResource(strSection, item.Name, item.Text);
                if (item is ToolStripDropDownItem)
                    SetItemTexts(strSection, ((ToolStripDropDownItem)item).DropDownItems);
            }
        }
    }
}
