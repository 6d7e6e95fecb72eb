/*
 * Starts the theme editor. It first initialises shared global state, then either shows a
 * new-project dialog or opens the project path given as the first argument. The project file must
 * pass a drive check and a file verification before the editor window runs. With a third argument
 * of "from:editor", images are first copied from the folder named in the second argument into the
 * project's images folder. A fourth argument, when present, is passed to the editor form.
 */
using System;
using System.Windows.Forms;
using PowerCam;

namespace ThemeEditor
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			Global.Caller = "fseditor";
            Global.ProjectFolder = "";

			// ----- init
			Global.PowerCamInit();


			if(args.Length == 0)
			{
                PowerCam.frmNewProject dlg = new frmNewProject();
                dlg.ShowDialog();               // will include (Global.ProjectFolder != "")
				// The dialog leaves ProjectFolder empty when no project was chosen, so startup
				// stops here.
				if(Global.ProjectFolder == "") { return; }
			}
			else if(Project.OpenProject(args[0]) == false) { return; }


            // verifying hard drive
            if (!Global.CheckDriveType_DalvadexSpecialForMacVer(Global.SingleProjectFile)) { return; }

            if (Global.VerifyFile(Global.SingleProjectFile, false))
            {
                if (args.Length >= 3)
                {
                    if (args[2] == "from:editor")
                    {
						Global.FsCopyFolder(args[1] + "\\images", Global.ProjectFolder + "\\images", true);

                    }
                }

				frmThemeEditor dlgthemeEditer = new frmThemeEditor(args.Length == 4 ? args[3] : null);
                Application.Run(dlgthemeEditer);
            }
        }
	}
}
