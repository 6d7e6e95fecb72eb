/*
 * Upgrades an older recording project into a new zipped project package, running the whole job in
 * a small progress dialog. Load works out the project folder. For an "fsp" source that is the
 * given folder; for any other type the project's parts are extracted from the source file into a
 * temporary folder. If extraction fails, the source is verified, repaired if needed, and given a
 * default project.fsp. A one-shot timer then converts the media stream and any video track and
 * background sound through native DLLs picked by version, writes a new project.fsp and template
 * files into a temporary upgrade folder, and zips it. The long steps poll native status functions
 * with DoEvents, so the Cancel button can set m_bCancel; m_bRunning stops the form from closing
 * mid-run.
 */
using System;
using System.Text;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using PowerCam;
using System.IO;
using System.Threading;

namespace fsFmtCvt
{
	/// <summary>
	/// Summary description for frmFmtCvt.
	/// </summary>
	public class frmFmtCvt : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label lSrcPath;
		private System.Windows.Forms.Label txtSrcProjFd;
		private System.Windows.Forms.Label lBakPath;
		private System.Windows.Forms.Label lBakProjFd;
		private System.Windows.Forms.Label lDestPath;
		private System.Windows.Forms.Label lDestProjFile;
		private System.Windows.Forms.ProgressBar ProgBar;
		private System.Windows.Forms.Label lCvtState;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Timer tmrStart;
		/// <summary>
		/// Hidden label that is passed to Global.contractStr with each path shown in the dialog.
		/// </summary>
		private System.Windows.Forms.Label lTestLen;

		/// <summary>
		/// Project model loaded from project.fsp in the timer tick; it is edited (URL rows removed,
		/// file entry added, version, template and sound changed) and saved into the upgrade
		/// folder.
		/// </summary>
		private ProjectFsp m_fspCvt = new ProjectFsp();
		/// <summary>
		/// Caption after localization in Load; the progress loops append " - (n%)" to it.
		/// </summary>
		private string m_strCaption = "";
		/// <summary>
		/// Set only by the Cancel button and read by the polling loops in the tick; a click is
		/// processed only while one of those loops calls Application.DoEvents.
		/// </summary>
		private bool m_bCancel = false;
		/// <summary>
		/// True from the start of conversion until the tick exits; FormClosing cancels any close
		/// while it is set, so each exit after it is set clears it before calling Close.
		/// </summary>
		private bool m_bRunning = false;
		/// <summary>
		/// A project folder when the source type is "fsp", otherwise the path of a project file.
		/// </summary>
		private string m_strSource = "";
		private string m_strUpgradePrjFile = "";
		/// <summary>
		/// Set in Load only for "ecmX" sources; the source file is moved here at the end of a
		/// successful upgrade.
		/// </summary>
		private string m_strBackupPrjFile = "";
		/// <summary>
		/// Compared against "fsp", "ecm" and "ecmX"; Load treats any value other than "fsp" as a
		/// project file to extract.
		/// </summary>
		private string m_strSourceType = "";
		/// <summary>
		/// Media stream to convert: media.fs inside the folder for "fsp", otherwise the source file
		/// itself.
		/// </summary>
		private string m_strSourceFs = "";

		/// <summary>
		/// Major number of project.fsp's version; Load accepts 5 to 10, and it selects the load
		/// prefix, the upgrade function and the status and stop functions.
		/// </summary>
		private int m_nSrcPrjVer = 0;
		/// <summary>
		/// Set only on Load's repair path from the file format version divided by 256, e.g. 2304
		/// gives 9; it selects the verify and repair functions and becomes the first version
		/// component of the default project.
		/// </summary>
		private int m_nEcmSrcVer = 0;
	
		#region DLL functions

		/// <summary>
		/// fsOptimize9.dll and fsOptimize8.dll export the same entry points, bound here under _v9
		/// and _v8 names; the v9 fs2mp4 adds cursor highlight, background sound and QP range
		/// parameters. CharSet.Unicode marshals the string arguments as UTF-16.
		/// </summary>
		[DllImport("fsOptimize9.dll", EntryPoint="GetVideoMinDim", CharSet = CharSet.Unicode)]
		static extern int GetVideoMinDim_v9( string strFsPath, ref int nWidth, ref int nHeight );
		[DllImport("fsOptimize9.dll", EntryPoint="SetVideoAreaInMp4")]
		static extern void SetVideoAreaInMp4_v9( int nWidth, int nHeight, int nTop, int nLeft );
		[DllImport("fsOptimize9.dll",EntryPoint="fs2mp4", CharSet = CharSet.Unicode)]
		static extern int fs2mp4_v9( string strFileName, string strProjFolder, string strDstFileName, string strExecPath, ref int nWidth, ref int nHeight, ref int nPro, int nFreeTag,
			int nRealCursor, int nCursorYellowBG, int nCursorRedBorder, 
			string strBGMFile, int nBGMVolume, int nBGMBitrate, int bBGMRepeat,
			int nQPMin, int nQPMax, int nEndTime );
		[DllImport("fsOptimize9.dll",EntryPoint="getFs2mp4Status")]
		static extern int getFs2mp4Status_v9();
		[DllImport("fsOptimize9.dll",EntryPoint="stopFs2mp4")]
		static extern int stopFs2mp4_v9();
		[DllImport("fsOptimize9.dll",EntryPoint="fsVideo2mp4", CharSet = CharSet.Unicode)]
		static extern int fsVideo2mp4_v9( string strFileName, string strDstFileName, string strExecPath, ref int nPro );
		[DllImport("fsOptimize9.dll",EntryPoint="stopFsVideo2mp4")]
		static extern int stopFsVideo2mp4_v9();
		[DllImport("fsOptimize9.dll",EntryPoint="getFsVideo2mp4Status")]
		static extern int getFsVideo2mp4Status_v9();

		[DllImport("fsOptimize8.dll", EntryPoint="GetVideoMinDim", CharSet = CharSet.Unicode)]
		static extern int GetVideoMinDim_v8( string strFsPath, ref int nWidth, ref int nHeight );
		[DllImport("fsOptimize8.dll", EntryPoint="SetVideoAreaInMp4")]
		static extern void SetVideoAreaInMp4_v8( int nWidth, int nHeight, int nTop, int nLeft );
		[DllImport("fsOptimize8.dll",EntryPoint="fs2mp4", CharSet = CharSet.Unicode)]
		static extern int fs2mp4_v8( string strFileName, string strProjFolder, string strDstFileName, string strExecPath, ref int nWidth, ref int nHeight, ref int nPro, int nFreeTag, int nRealCursor, int nEndTime=0 );
		[DllImport("fsOptimize8.dll",EntryPoint="getFs2mp4Status")]
		static extern int getFs2mp4Status_v8();
		[DllImport("fsOptimize8.dll",EntryPoint="stopFs2mp4")]
		static extern int stopFs2mp4_v8();
		[DllImport("fsOptimize8.dll",EntryPoint="fsVideo2mp4", CharSet = CharSet.Unicode)]
		static extern int fsVideo2mp4_v8( string strFileName, string strDstFileName, string strExecPath, ref int nPro );
		[DllImport("fsOptimize8.dll",EntryPoint="stopFsVideo2mp4")]
		static extern int stopFsVideo2mp4_v8();
		[DllImport("fsOptimize8.dll",EntryPoint="getFsVideo2mp4Status")]
		static extern int getFsVideo2mp4Status_v8();

		/// <summary>
		/// The tick treats a result above zero from these three as success.
		/// </summary>
		[DllImport("FmtConvert.dll",EntryPoint = "E7Upgrade", CharSet = CharSet.Unicode)]
		static extern int E7Upgrade( string strFileNameE7, string strFileNameUpgrade );
		[DllImport("FmtConvert.dll",EntryPoint = "P6Upgrade", CharSet = CharSet.Unicode)]
		static extern int P6Upgrade( string strFileNameP6, string strFileNameUpgrade );
		[DllImport("FmtConvert.dll",EntryPoint = "P5Upgrade", CharSet = CharSet.Unicode)]
		static extern int P5Upgrade( string strFileNameP5, string strFileNameUpgrade );
		[DllImport("FmtConvert.dll",EntryPoint = "GetFsLength", CharSet = CharSet.Unicode)]
		static extern int GetFsLength( string strFileName );
		[DllImport("FmtConvert.dll",EntryPoint = "GetP5FileHeaderDim", CharSet = CharSet.Unicode)]
		static extern int GetP5FileHeaderDim( string strFileName, ref int nWidth, ref int nHeight );

		/// <summary>
		/// Load passes one destination path per extracted part and treats a result of -1 as
		/// failure.
		/// </summary>
		[DllImport("FmtConvert.dll",EntryPoint = "GetExtendDataFromProjectEx", CharSet = CharSet.Unicode)]
		public static extern int GetExtendDataFromProjectEx( string projectFileName, string fspFileName, string csrPicFileName, string photoFileName, string inteIndexFileName, string BGMFileName, string ImageFolder );

		[DllImport("FmtConvert.dll",EntryPoint = "verifyWholeFsFile_6_to_8", CharSet = CharSet.Unicode)]
		static extern int verifyWholeFsFile_6_to_8( string fileName );
		/// <summary>
		/// Repair is started with TryFix, polled with IsTryFixFinish until it returns nonzero, then
		/// closed with CloseTryFixThread.
		/// </summary>
		[DllImport("FmtConvert.dll",EntryPoint = "TryFix_7_to_8", CharSet = CharSet.Unicode)]
		static extern int TryFix_7_to_8( string strSrc, string strDst );
		[DllImport("FmtConvert.dll",EntryPoint = "IsTryFixFinish_7_to_8")]
		static extern int IsTryFixFinish_7_to_8();
		[DllImport("FmtConvert.dll",EntryPoint = "CloseTryFixThread_7_to_8")]
		static extern void CloseTryFixThread_7_to_8();

		[DllImport("FmtConvert.dll",EntryPoint = "verifyWholeFsFile_9", CharSet = CharSet.Unicode)]
		static extern int verifyWholeFsFile_9( string fileName );
		[DllImport("FmtConvert.dll",EntryPoint = "TryFix_9", CharSet = CharSet.Unicode)]
		static extern int TryFix_9( string strSrc, string strDst );
		[DllImport("FmtConvert.dll",EntryPoint = "IsTryFixFinish_9")]
		static extern int IsTryFixFinish_9();
		[DllImport("FmtConvert.dll",EntryPoint = "CloseTryFixThread_9")]
		static extern void CloseTryFixThread_9();

		[DllImport("FmtConvert.dll",EntryPoint = "fs2fsc", CharSet = CharSet.Unicode)]
		static extern int fs2fsc( string strSrc, string strDst );
		[DllImport("FmtConvert.dll",EntryPoint = "Getfs2fscStatus")]
		static extern int Getfs2fscStatus();
		[DllImport("FmtConvert.dll",EntryPoint = "stopfs2fsc")]
		static extern int stopfs2fsc();

		/// <summary>
		/// Started, then polled with Getfsa2wavStatus: -1 means finished, -2 means error, and any
		/// other value is a position that the tick divides by the stream length.
		/// </summary>
		[DllImport("FmtConvert.dll",EntryPoint = "fsa2wav", CharSet = CharSet.Unicode)]
		static extern int fsa2wav( string strSrc, string strDst, int nFsaBitrate );
		[DllImport("FmtConvert.dll",EntryPoint = "Getfsa2wavStatus")]
		static extern int Getfsa2wavStatus();
		[DllImport("FmtConvert.dll",EntryPoint = "stopfsa2wav")]
		static extern int stopfsa2wav();

		#endregion

		/// <summary>
		/// Versions 6 to 8 share one verifier and 9 has its own; any other version returns 0, which
		/// Load reads as a damaged file and answers with a repair attempt.
		/// </summary>
		private int verifyWholeFsFile( string fileName )
		{
			int nVerifyRes = 0;
			switch( m_nEcmSrcVer )
			{
				case 6:
				case 7:
				case 8:
					nVerifyRes = verifyWholeFsFile_6_to_8( fileName );
					break;
				case 9:
					nVerifyRes = verifyWholeFsFile_9( fileName );
					break;
			}

			return nVerifyRes;
		}

		/// <summary>
		/// Any version other than 7, 8 or 9 starts nothing and returns 0.
		/// </summary>
		private int TryFix( string strSrc, string strDst )
		{
			int nTryFix = 0;
			switch( m_nEcmSrcVer )
			{
				case 7:
				case 8:
					nTryFix = TryFix_7_to_8( strSrc, strDst );
					break;
				case 9:
					nTryFix = TryFix_9( strSrc, strDst );
					break;
			}

			return nTryFix;
		}

		/// <summary>
		/// Load polls this until it returns nonzero.
		/// </summary>
		private int IsTryFixFinish()
		{
			// A version with no repair function has nothing running, so it counts as finished.
			int nIsTryFinish = 1;
			switch( m_nEcmSrcVer )
			{
				case 7:
				case 8:
					nIsTryFinish = IsTryFixFinish_7_to_8();
					break;
				case 9:
					nIsTryFinish = IsTryFixFinish_9();
					break;
			}

			return nIsTryFinish;
		}

		/// <summary>
		/// Called once, after IsTryFixFinish reports completion; it does nothing for other
		/// versions.
		/// </summary>
		private void CloseTryFixThread()
		{
			switch( m_nEcmSrcVer )
			{
				case 7:
				case 8:
					CloseTryFixThread_7_to_8();
					break;
				case 9:
					CloseTryFixThread_9();
					break;
			}
		}

		/// <summary>
		/// Only stores the arguments; Load prepares the project and the timer tick does the
		/// conversion once the message loop is running.
		/// </summary>
		public frmFmtCvt( string strSource, string strUpgradePrjFile, string strSourceType )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_strSource = strSource;
			m_strUpgradePrjFile = strUpgradePrjFile;
			m_strSourceType = strSourceType;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lSrcPath = new System.Windows.Forms.Label();
			this.txtSrcProjFd = new System.Windows.Forms.Label();
			this.lBakPath = new System.Windows.Forms.Label();
			this.lBakProjFd = new System.Windows.Forms.Label();
			this.lDestPath = new System.Windows.Forms.Label();
			this.lDestProjFile = new System.Windows.Forms.Label();
			this.ProgBar = new System.Windows.Forms.ProgressBar();
			this.lCvtState = new System.Windows.Forms.Label();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.tmrStart = new System.Windows.Forms.Timer(this.components);
			this.lTestLen = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lSrcPath
			// 
			this.lSrcPath.AutoSize = true;
			this.lSrcPath.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lSrcPath.Location = new System.Drawing.Point(16, 13);
			this.lSrcPath.Name = "lSrcPath";
			this.lSrcPath.Size = new System.Drawing.Size(79, 12);
			this.lSrcPath.TabIndex = 0;
			this.lSrcPath.Text = "Source Path :";
			// 
			// txtSrcProjFd
			// 
			this.txtSrcProjFd.Location = new System.Drawing.Point(16, 28);
			this.txtSrcProjFd.Name = "txtSrcProjFd";
			this.txtSrcProjFd.Size = new System.Drawing.Size(345, 22);
			this.txtSrcProjFd.TabIndex = 1;
			// 
			// lBakPath
			// 
			this.lBakPath.AutoSize = true;
			this.lBakPath.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lBakPath.Location = new System.Drawing.Point(16, 53);
			this.lBakPath.Name = "lBakPath";
			this.lBakPath.Size = new System.Drawing.Size(83, 12);
			this.lBakPath.TabIndex = 2;
			this.lBakPath.Text = "Backup Path :";
			// 
			// lBakProjFd
			// 
			this.lBakProjFd.Location = new System.Drawing.Point(16, 67);
			this.lBakProjFd.Name = "lBakProjFd";
			this.lBakProjFd.Size = new System.Drawing.Size(345, 22);
			this.lBakProjFd.TabIndex = 3;
			// 
			// lDestPath
			// 
			this.lDestPath.AutoSize = true;
			this.lDestPath.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lDestPath.Location = new System.Drawing.Point(16, 91);
			this.lDestPath.Name = "lDestPath";
			this.lDestPath.Size = new System.Drawing.Size(65, 12);
			this.lDestPath.TabIndex = 4;
			this.lDestPath.Text = "Dest Path :";
			// 
			// lDestProjFile
			// 
			this.lDestProjFile.Location = new System.Drawing.Point(16, 107);
			this.lDestProjFile.Name = "lDestProjFile";
			this.lDestProjFile.Size = new System.Drawing.Size(345, 22);
			this.lDestProjFile.TabIndex = 5;
			// 
			// ProgBar
			// 
			this.ProgBar.Location = new System.Drawing.Point(16, 144);
			this.ProgBar.Name = "ProgBar";
			this.ProgBar.Size = new System.Drawing.Size(345, 14);
			this.ProgBar.TabIndex = 6;
			// 
			// lCvtState
			// 
			this.lCvtState.AutoSize = true;
			this.lCvtState.Location = new System.Drawing.Point(16, 160);
			this.lCvtState.Name = "lCvtState";
			this.lCvtState.Size = new System.Drawing.Size(93, 12);
			this.lCvtState.TabIndex = 7;
			this.lCvtState.Text = "Upgrade Progress :";
			// 
			// cmdCancel
			// 
			this.cmdCancel.Location = new System.Drawing.Point(296, 176);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(65, 25);
			this.cmdCancel.TabIndex = 8;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// tmrStart
			// 
			this.tmrStart.Tick += new System.EventHandler(this.tmrStart_Tick);
			// 
			// lTestLen
			// 
			this.lTestLen.AutoSize = true;
			this.lTestLen.Location = new System.Drawing.Point(146, 181);
			this.lTestLen.Name = "lTestLen";
			this.lTestLen.Size = new System.Drawing.Size(41, 12);
			this.lTestLen.TabIndex = 9;
			this.lTestLen.Text = "test Len";
			this.lTestLen.Visible = false;
			// 
			// frmFmtCvt
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(377, 206);
			this.ControlBox = false;
			this.Controls.Add(this.lTestLen);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.lCvtState);
			this.Controls.Add(this.ProgBar);
			this.Controls.Add(this.lDestProjFile);
			this.Controls.Add(this.lDestPath);
			this.Controls.Add(this.lBakProjFd);
			this.Controls.Add(this.lBakPath);
			this.Controls.Add(this.txtSrcProjFd);
			this.Controls.Add(this.lSrcPath);
			this.Icon = global::PowerCam.Properties.Resources.e10;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmFmtCvt";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "PowerCam Upgrade";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFmtCvt_FormClosing);
			this.Load += new System.EventHandler(this.frmFmtCvt_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Only raises the flag; each polling loop stops its native job, reports, deletes the
		/// upgrade folder and closes. A click during a step that has no loop is seen only by a
		/// later loop that checks the flag.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			m_bCancel = true;
		}

		/// <summary>
		/// FileInfo.Length throws if the file is missing, so the tick calls this only after
		/// CheckEssentialFiles has passed.
		/// </summary>
		private long GetSourceSize()
		{
			FileInfo fiSrc = new FileInfo( m_strSourceFs );
			return fiSrc.Length;
		}

		private void tmrStart_Tick(object sender, System.EventArgs e)
		{
			// Disabling first keeps the tick from running again, since the Application.DoEvents
			// calls below would otherwise let later timer ticks re-enter it.
			tmrStart.Enabled = false;

			// These early exits come before m_bRunning is set, so Close goes through and
			// FormClosing removes any temporary project folder.
			if( !CheckEssentialFiles() )
			{
				this.Close();
				return;
			}

			string strSysTemp = System.Environment.GetEnvironmentVariable( "Temp" );
			// The Temp folder must have twice the media stream's size free, e.g. a 300 MB media.fs
			// needs 600 MB.
			if( !Global.CheckFreeSpace( strSysTemp, GetSourceSize()*2, false ) )
			{
				this.Close();
				return;
			}

			int nRes = 0;

			m_bRunning = true;
			m_bCancel = false;
			lCvtState.Text = "Loading project.fsp ...";
			bool bResult = false;
			// Version 5 loads with an empty prefix and 6 to 9 with "project/"; any other version
			// leaves bResult false and the dialog closes.
			switch( m_nSrcPrjVer )
			{
				case 5:
				{
					bResult = m_fspCvt.Load( Global.ProjectFolder + "\\project.fsp", true, "" );
					break;
				}
				case 6:
				case 7:
				case 8:
				case 9:
				{
					bResult = m_fspCvt.Load( Global.ProjectFolder + "\\project.fsp", true, "project/" );
					break;
				}
			}
			if( bResult == false )
			{
				m_bRunning = false;
				this.Close();
				return;
			}

			string strUpgradeDir = "";
			// Random names are tried until one does not exist, so each run gets its own upgrade
			// folder.
			do
			{
				strUpgradeDir = strSysTemp + "\\_fsFmtCvt_" + Path.GetRandomFileName();
			}while( Directory.Exists( strUpgradeDir ) );
			Global.FsCreateFolder( strUpgradeDir, true );

			// Remove insert rows from project.fsp
			string strInsertedSlide = "";
			// Walking backwards lets RemoveAt drop rows without shifting rows not yet visited.
			// Prepending builds the 1-based slide numbers in ascending order, e.g. URL rows at
			// indexes 1 and 4 give "5" and then "2, 5".
			for( int i=m_fspCvt.IndexList.Count-1; i>=0; i-- )
			{
				if( m_fspCvt.IndexList[i].Url != "" )
				{
					if( strInsertedSlide != "" )
						strInsertedSlide = ", " + strInsertedSlide;
					strInsertedSlide = (i+1).ToString() + strInsertedSlide;
					m_fspCvt.IndexList.RemoveAt( i );
				}
			}
			if( strInsertedSlide != "" )
			{
				string strMsg = Lang.GetResource( this.Name, "msgRemoveSomeSlide", "DalvoTro 9 doesn't support inserted files, videos and html pages.Slide %s will be ignored." );
				strMsg = strMsg.Replace( "%s", strInsertedSlide );
				MessageBox.Show( strMsg );
			}

			// Given the path of project.fsp on disk rather than the m_fspCvt object.
			ProjectFsp.RemoveNoteZoomSubtitle( Global.ProjectFolder + "\\project.fsp" );
                        
			lCvtState.Text = "Converting media.fs ...";
			ProgBar.Value = 0;
			int nMediaWidth = 0, nMediaHeight = 0;
			// The header dimensions feed DoDalvadexWant_64099 here and become the file entry's
			// width and height later.
			FsApi.GetFileHeaderDim( m_strSourceFs, ref nMediaWidth, ref nMediaHeight );
			Global.DoDalvadexWant_64099( Global.ProjectFolder + "\\icons\\cursor.gif", nMediaWidth, nMediaHeight, m_fspCvt );

			int nVideoMediaWidth = 0, nVideoMediaHeight = 0;
			bool bHasVideoBufffer = false;
			// Length of the stream; it is the denominator of every progress figure below and sets
			// the end of the file entry.
			int nTotalLen = GetFsLength( m_strSourceFs );
			bResult = false;
			// Versions 5 to 7 call a FmtConvert upgrade writing media.ecm. Versions 8 and 9 first
			// ask for the video buffer's size, whose positive result means a separate video track,
			// reset the video area to zeros, and start fs2mp4.
			switch( m_nSrcPrjVer )
			{
				case 5:
				{
					bResult = P5Upgrade( m_strSourceFs, strUpgradeDir+"\\media.ecm" ) > 0;
					break;
				}
				case 6:
				{
					bResult = P6Upgrade( m_strSourceFs, strUpgradeDir+"\\media.ecm" ) > 0;
					break;
				}
				case 7:
				{
					bResult = E7Upgrade( m_strSourceFs, strUpgradeDir+"\\media.ecm" ) > 0;
					break;
				}
				case 8:
				{
					bHasVideoBufffer = GetVideoMinDim_v8( m_strSourceFs, ref nVideoMediaWidth, ref nVideoMediaHeight ) > 0;
					SetVideoAreaInMp4_v8( 0, 0, 0, 0 );
					bResult = E8Upgrade( m_strSourceFs, strUpgradeDir ) > 0;
					break;
				}
				case 9:
				{
					bHasVideoBufffer = GetVideoMinDim_v9( m_strSourceFs, ref nVideoMediaWidth, ref nVideoMediaHeight ) > 0;
					SetVideoAreaInMp4_v9( 0, 0, 0, 0 );
					bResult = E9Upgrade( m_strSourceFs, strUpgradeDir ) > 0;
					break;
				}
			}

			// Progress budget: media gets 0 to 60% when a video track follows it and 0 to 90%
			// otherwise; the video track takes 60 to 90% and the background sound 90 to 95%.
			int nFsConvProgress = ( bHasVideoBufffer ? 60 : 90 );
			if( bResult == false )
			{
				MessageBox.Show( Lang.GetResource(this.Name, "msgFailed", "Upgrade failed!" ) );
				m_bRunning = false;
				Global.FsDeleteFolder( strUpgradeDir );

				Global.DoRecoverCursor_64099( Global.ProjectFolder + "\\icons\\cursor.gif" );
				this.Close();
				return;
			}
			
			// GetConvertTime returns -1 at once for versions 5 to 7. On -2 the loop reports and
			// leaves, and the media.mp4 check below decides whether to go on.
			for(;;)
			{
				if( m_bCancel == true )
				{
					StopConvert();
					MessageBox.Show( Lang.GetResource(this.Name, "msgCanceled", "Upgrade has been canceled!" ) );
					m_bRunning = false;
					Global.FsDeleteFolder( strUpgradeDir );

					Global.DoRecoverCursor_64099( Global.ProjectFolder + "\\icons\\cursor.gif" );
					this.Close();
					return;
				}
				nRes = GetConvertTime();
				if( nRes == -1 )
				{
					ProgBar.Value = nFsConvProgress;
					this.Text = m_strCaption + " - (" + ProgBar.Value.ToString() + "%)";
					break;
				}
				else if( nRes == -2 )
				{
					MessageBox.Show( Lang.GetResource(this.Name, "msgCvtFsError", "Convert project error!" ) );
					break;
				}
				// The long cast keeps budget times position from overflowing int; e.g. budget 60,
				// position 5000 and length 20000 give 15%.
				ProgBar.Value = (int)((long)nFsConvProgress * nRes / nTotalLen );
				this.Text = m_strCaption + " - (" + ProgBar.Value.ToString() + "%)";
				lCvtState.Text = ProgBar.Value.ToString() + "% Complete w Converting project ...";
				// DoEvents handles the Cancel click and repaints between polls; the sleep sets a
				// 100 ms poll interval.
				Application.DoEvents();
				Thread.Sleep(100);
			}

			Global.DoRecoverCursor_64099( Global.ProjectFolder + "\\icons\\cursor.gif" );
			// Pairs with the DoDalvadexWant_64099 call made before conversion.
			if( !File.Exists( strUpgradeDir + "\\media.mp4" ) )
			{
				MessageBox.Show( Lang.GetResource(this.Name, "msgFsFailed", "Failed to upgrade project!" ) );
				m_bRunning = false;
				Global.FsDeleteFolder( strUpgradeDir );
				this.Close();
				return;
			}
			// The stream moves to a generated "Fs" .mp4 name in the upgrade folder, and that name
			// goes into the file entry.
			string OutMediaFile = Global.GenerateFileName( strUpgradeDir, "Fs", ".mp4" );
			File.Move( strUpgradeDir + "\\media.mp4", OutMediaFile );

			string OutVideoFile = "";
			// Only versions 8 and 9 can set bHasVideoBufffer, so both have a case. The start
			// result is not consulted; success is judged by vid.mp4 existing after the loop.
			if( bHasVideoBufffer == true )
			{
				int nVideoConvProgress = 5;
				switch( m_nSrcPrjVer )
				{
					case 8:
						bResult = fsVideo2mp4_v8( m_strSourceFs, strUpgradeDir, Global.AppPath, ref nVideoConvProgress ) > 0;
						break;
					case 9:
						bResult = fsVideo2mp4_v9( m_strSourceFs, strUpgradeDir, Global.AppPath, ref nVideoConvProgress ) > 0;
						break;
				}
				for(;;)
				{
					if( m_bCancel == true )
					{
						StopVideoConvert();
						MessageBox.Show( Lang.GetResource(this.Name, "msgCanceled", "Upgrade has been canceled!" ) );
						m_bRunning = false;
						Global.FsDeleteFolder( strUpgradeDir );
						this.Close();
						return;
					}
					nRes = GetVideoConvertTime();					
					if( nRes == -1 )
					{
						ProgBar.Value = 90;
						this.Text = m_strCaption + " - (" + ProgBar.Value.ToString() + "%)";
						break;
					}
					else if( nRes == -2 )
					{
						MessageBox.Show( Lang.GetResource(this.Name, "msgCvtFsError", "Convert project error!" ) );
						break;
					}
					// The video track adds up to 30% after the media budget, e.g. 60 +
					// 30*10000/20000 = 75.
					ProgBar.Value = nFsConvProgress + (int)((long)30 * nRes / nTotalLen );
					this.Text = m_strCaption + " - (" + ProgBar.Value.ToString() + "%)";
					lCvtState.Text = ProgBar.Value.ToString() + "% Complete w Converting project ...";
					Application.DoEvents();
					Thread.Sleep(100);
				}

				if( !File.Exists( strUpgradeDir + "\\vid.mp4" ) )
				{
					MessageBox.Show( Lang.GetResource(this.Name, "msgFsFailed", "Failed to upgrade project!" ) );
					m_bRunning = false;
					Global.FsDeleteFolder( strUpgradeDir );
					this.Close();
					return;
				}
				OutVideoFile = Global.GenerateFileName( strUpgradeDir, "Video", ".mp4" );
				File.Move( strUpgradeDir + "\\vid.mp4", OutVideoFile );
			}

			lCvtState.Text = "Converting project.fsp ...";
			// Version 5 projects get their maximum screen size from the P5 header of the folder's
			// media.fs, written as "WIDTHxHEIGHT".
			if( m_nSrcPrjVer == 5 )
			{
				int nMediaWidth5 = 0, nMediaHeight5 = 0;
				GetP5FileHeaderDim( Global.ProjectFolder+"\\media.fs", ref nMediaWidth5, ref nMediaHeight5 );
				m_fspCvt.MaxScreenSize = nMediaWidth5.ToString() + "x" + nMediaHeight5.ToString();
			}
			// Falls back to "default" when the project's template has no folder under the
			// application's template directory.
			if( !Directory.Exists( Global.AppPath + "\\template\\" + m_fspCvt.Template ) )
			{
				m_fspCvt.Template = "default";
			}
			// The upgraded project takes the version of the application's default.fsp and a 48000
			// sample rate.
			m_fspCvt.Version = ProjectFsp.GetFspVer( Global.AppPath + "\\default.fsp" );
			m_fspCvt.AudioSampleRate = "48000";
			// BGM.fsa is decoded to BGM.wav in the project folder using the project's bitrate,
			// then re-encoded to BGM.mp3 in the upgrade folder. SoundFile stays empty unless the
			// mp3 is produced.
			if( File.Exists( Global.ProjectFolder + "\\BGM.fsa" ) )
			{
				m_fspCvt.SoundFile = "";
				string strSrcBGM = Global.ProjectFolder + "\\BGM.wav";
				fsa2wav( Global.ProjectFolder + "\\BGM.fsa", strSrcBGM, Convert.ToInt32( m_fspCvt.SoundBitrate ) );
				for(;;)
				{
					if( m_bCancel == true )
					{
						stopfsa2wav();
						MessageBox.Show( Lang.GetResource(this.Name, "msgCanceled", "Upgrade has been canceled!" ) );
						m_bRunning = false;
						Global.FsDeleteFolder( strUpgradeDir );
						this.Close();
						return;
					}
					nRes = Getfsa2wavStatus();
					if( nRes == -1 )
					{
						ProgBar.Value = 100;
						this.Text = m_strCaption + " - (" + ProgBar.Value.ToString() + "%)";
						break;
					}
					else if( nRes == -2 )
					{
						MessageBox.Show( Lang.GetResource(this.Name, "msgCvtFsError", "Convert project error!" ) );
						break;
					}
					// Sound decoding covers 90 to 95%, e.g. position 10000 of 20000 gives 92.
					ProgBar.Value = 90 + (int)((long)5 * nRes / nTotalLen );
					this.Text = m_strCaption + " - (" + ProgBar.Value.ToString() + "%)";
					lCvtState.Text = ProgBar.Value.ToString() + "% Complete w Converting project ...";
					Application.DoEvents();
					Thread.Sleep(100);
				}
				if( File.Exists( strSrcBGM ) )
				{
					string strOutBGM = strUpgradeDir + "\\BGM.mp3";
					CFFmpegAudioDecoder ffDec = new CFFmpegAudioDecoder();
					ffDec.Start( strSrcBGM, strOutBGM );
					int nBGMProgress = 0;
					// Stops at 100% or on a negative progress value; this loop does not check
					// m_bCancel.
					while( nBGMProgress < 100 )
					{
						nBGMProgress = ffDec.GetProgress();
						if( nBGMProgress < 0 )
							break;
						Application.DoEvents();
						Thread.Sleep(100);
					}
					if( File.Exists( strOutBGM ) )
					{
						m_fspCvt.SoundFile = "BGM.mp3";
					}
				}
			}

			// One file entry spans the whole stream; its end is the length rounded down to a
			// multiple of 100, e.g. 123456 gives 123400.
			ProjectFileInfo pfi = new ProjectFileInfo();
			pfi.strFsPath = Path.GetFileName( OutMediaFile );
			pfi.nFsWidth = nMediaWidth;
			pfi.nFsHeight = nMediaHeight;
			pfi.nSrcPos = 0;
			pfi.nSrcPosEnd = nTotalLen - ( nTotalLen % 100 );
			pfi.nMediaSrcPos = 0;
			// Video fields are filled only when a separate video track was made.
			if( bHasVideoBufffer == true )
			{
				pfi.strVideoPath = Path.GetFileName( OutVideoFile );
				pfi.nVideoSrcPos = 0;
				pfi.nVideoWidth = nVideoMediaWidth;
				pfi.nVideoHeight = nVideoMediaHeight;
			}
			m_fspCvt.FileList.Add( pfi );
			// The saved file's existence is the success test here.
			m_fspCvt.Save( strUpgradeDir + "\\project.fsp" );
			if( !File.Exists( strUpgradeDir + "\\project.fsp" ) )
			{
				MessageBox.Show( Lang.GetResource(this.Name, "msgFspFailed", "Failed to upgrade project.fsp!" ) );
				m_bRunning = false;
				Global.FsDeleteFolder( strUpgradeDir );
				this.Close();
				return;
			}

			ProgBar.Value = 95;
			ProgBar.Refresh();
			this.Text = m_strCaption + " - (" + ProgBar.Value.ToString() + "%)";
			
			lCvtState.Text = "Overwriting files in project ...";
			// Extracted projects carry their photo as photo.gif; it is renamed to the project's
			// photo name unless a file of that name exists, which also covers a photo name of
			// photo.gif.
			if( m_strSourceType != "fsp" &&
				File.Exists( Global.ProjectFolder + "\\photo.gif" ) && 
				!File.Exists( Global.ProjectFolder + "\\" + m_fspCvt.PhotoFile ) )
			{
				File.Move( Global.ProjectFolder + "\\photo.gif", Global.ProjectFolder + "\\" + m_fspCvt.PhotoFile );
			}
			// Copying the template first lets the project's own cursor below overwrite any
			// cursor.gif the template put in place.
			CopyTemplate( strUpgradeDir );
			
			if( File.Exists( Global.ProjectFolder + "\\icons\\cursor.gif" ) )
				File.Copy( Global.ProjectFolder + "\\icons\\cursor.gif", strUpgradeDir + "\\icons\\cursor.gif", true );
			else if( File.Exists( Global.ProjectFolder + "\\cursor.gif" ) )
				File.Copy( Global.ProjectFolder + "\\cursor.gif", strUpgradeDir + "\\icons\\cursor.gif", true );
			
			if( File.Exists( Global.ProjectFolder + "\\" + m_fspCvt.PhotoFile ) )
				File.Copy( Global.ProjectFolder + "\\" + m_fspCvt.PhotoFile, strUpgradeDir + "\\" + m_fspCvt.PhotoFile, true );
			else
			{
				m_fspCvt.PhotoFile = "photo.gif";
				File.Copy( Global.AppPath + "\\encfiles\\photo.gif", strUpgradeDir + "\\photo.gif", true );
				// project.fsp is already saved: it is written again with the photo's new name.
				m_fspCvt.Save( "" );
			}
			if( File.Exists( Global.ProjectFolder+"\\inteIndex.txt" ) )
				File.Copy( Global.ProjectFolder+"\\inteIndex.txt", strUpgradeDir+"\\inteIndex.txt", true );

			if( Directory.Exists( Global.ProjectFolder+"\\images" ) )
				Global.FsCopyFolder( Global.ProjectFolder+"\\images", strUpgradeDir+"\\images", true );

			// For ecmX the source is kept under the backup name and the upgrade is zipped in its place.
			// Other types are zipped into the upgrade file, then encrypted in place.
			if( m_strSourceType == "ecmX" )
			{
				// The backup name was chosen in Load to avoid existing files.
				Global.FsMoveFile( m_strSource, m_strBackupPrjFile, true );		
				Global.ZipFolderTo( strUpgradeDir, m_strUpgradePrjFile, true );	
			}
			else
			{
				Global.ZipFolderTo( strUpgradeDir, m_strUpgradePrjFile, true );
				FsApi.EncryptFsFile( m_strUpgradePrjFile );
			}

			lCvtState.Text = "100% Complete !";
			ProgBar.Value = 100;
			ProgBar.Refresh();
			this.Text = m_strCaption + " - (100%)";
			MessageBox.Show( Lang.GetResource(this.Name, "msgComplete", "Upgrade Complete!" ) );
			m_bRunning = false;
			// m_bRunning is already false, so Close proceeds and FormClosing deletes the temporary
			// project folder for non-"fsp" sources.
			Global.FsDeleteFolder( strUpgradeDir );
			this.Close();
		}

		private void frmFmtCvt_Load(object sender, System.EventArgs e)
		{
			// Localization runs before the caption is captured, so progress text builds on the
			// translated title.
			Lang.FormCultureLanguage( this );
			m_strCaption = this.Text;

			if( m_strSourceType == "fsp" )
			{
				Global.ProjectFolder = m_strSource;
				m_strSourceFs = Global.ProjectFolder + "\\media.fs";
			}
			else
			{
				// Random names are tried until unused; icons is created first because the
				// extraction writes cursor.gif into it.
				do
				{
					Global.ProjectFolder = Path.GetTempPath() + "_fsproj_" + Path.GetRandomFileName();
				} while( Directory.Exists( Global.ProjectFolder ) );
				Global.FsCreateFolder( Global.ProjectFolder, true );
				Global.FsCreateFolder( Global.ProjectFolder + "\\icons", true );

				int nExtendRes = GetExtendDataFromProjectEx( m_strSource, Global.ProjectFolder + "\\project.fsp", Global.ProjectFolder + "\\icons\\cursor.gif",
					Global.ProjectFolder + "\\photo.gif", Global.ProjectFolder + "\\inteIndex.txt", Global.ProjectFolder + "\\BGM.fsa", Global.ProjectFolder + "\\images" );

				// Either a -1 result or a project.fsp without a version makes the source be
				// treated as a bare media file with a default project.
				if( nExtendRes == -1 || ProjectFsp.GetFspVer( Global.ProjectFolder + "\\project.fsp" ) == "" )
				{
					m_nEcmSrcVer = FsApi.GetFileFormatVersion( m_strSource )/256;

					// A verify result of 0 means the file is damaged, so try to repair it.
					int nVerify = verifyWholeFsFile( m_strSource );
					if( nVerify == 0 )
					{
						// The repaired copy takes the first free name among "name.fixed",
						// "name(0).fixed", "name(1).fixed" and so on.
						string strTryFixEcmFile = m_strSource + ".fixed";
						int cnt = 0;
						while( File.Exists( strTryFixEcmFile ) )
						{
							strTryFixEcmFile = m_strSource + "(" + cnt.ToString() + ").fixed";
							cnt ++ ;
						}
						TryFix( m_strSource, strTryFixEcmFile );
						// Waits for the repair with DoEvents and 100 ms sleeps; m_bCancel is not
						// read here.
						while( IsTryFixFinish() == 0 )
						{
							Application.DoEvents();
							Thread.Sleep(100);
						}
						CloseTryFixThread(); 

						// If the repaired copy also fails, it is deleted and the dialog closes;
						// m_bRunning is false here, so the close goes through.
						nVerify = verifyWholeFsFile( strTryFixEcmFile );
						if( nVerify == 0 )
						{
							Global.FsDeleteFile( strTryFixEcmFile );

							MessageBox.Show( Lang.GetResource("frmCommon", "msgVerifyProjectErr", "Verify project error!"), Global.MsgTitle );
							this.Close();
							return;
						}
					
						// The original is moved to the first free ".bak" name on the same scheme,
						// and the repaired copy takes the source's path, so later steps read it;
						// the message shows the repaired length via FsTime.
						string strOriginalBackup = m_strSource + ".bak";

						cnt = 0;
						while( File.Exists( strOriginalBackup ) )
						{
							strOriginalBackup = m_strSource + "(" + cnt.ToString() + ").bak";
							cnt ++ ;
						}
						Global.FsMoveFile( m_strSource, strOriginalBackup, true );
						Global.FsMoveFile( strTryFixEcmFile, m_strSource, true );

						int nLength = FsApi.GetLength( m_strSource );
						MessageBox.Show( Lang.GetResource( "frmCommon", "msgFixDeleteContent", "" ).Replace( "%s", FsTime.GetString( nLength, "sec", false, false ) ), Global.MsgTitle );
					}
					else
						MessageBox.Show( Lang.GetResource( "frmCommon", "msgFixOnlyIndex", "" ), Global.MsgTitle );

					// The default project is built from application files: default.fsp, the
					// default photo and the bird template's cursor.
					File.Copy( Global.AppPath + "\\default.fsp", Global.ProjectFolder + "\\project.fsp", true );
					File.Copy( Global.AppPath + "\\encfiles\\photo.gif", Global.ProjectFolder + "\\photo.gif", true );
					File.Copy( Global.AppPath + "\\template\\bird\\icons\\cursor.gif", Global.ProjectFolder + "\\icons\\cursor.gif", true );
					ProjectFsp fspInfo = new ProjectFsp();
					fspInfo.Load( Global.ProjectFolder + "\\project.fsp", false, "project/" );

					// Only the first version component is replaced, e.g. "10.2.1" with source
					// version 9 becomes "9.2.1". It is written to the ver attribute, so the
					// GetFspVer call below yields this version.
					string[] arrVerParts = fspInfo.Version.Split( '.' );
					arrVerParts[0] = m_nEcmSrcVer.ToString();
					fspInfo.Version = "";
					foreach( string strVerPart in arrVerParts )
					{
						if( fspInfo.Version != "" )
							fspInfo.Version += ".";
						fspInfo.Version += strVerPart;
					}
					fspInfo.XmlDoc.DocumentElement.SetAttribute( "ver", fspInfo.Version );

					// One index row with a current timestamp is inserted at the top.
					FspIndex fIndex = new FspIndex( "----", 0, DateTime.Now.ToString( "yyyy/M/d HH:mm:ss" ), "", "" );
					fspInfo.IndexList.Insert( 0, fIndex );

					int nMediaWidth = 0, nMediaHeight = 0;
					FsApi.GetFileHeaderDim( m_strSource, ref nMediaWidth, ref nMediaHeight );
					fspInfo.MaxScreenSize = nMediaWidth.ToString() + "x" + nMediaHeight.ToString();
					fspInfo.Duration = GetFsLength( m_strSource );
					fspInfo.Save("");
				}

				m_strSourceFs = m_strSource;
			}

			// The "fsp" branch can pass an empty folder or upgrade path through to this guard.
			if( Global.ProjectFolder == "" || m_strUpgradePrjFile == "" )
			{
				MessageBox.Show( "Input error!" );
				this.Close();
				return;
			}

			// Splitting an empty version still gives one element, and a failed TryParse leaves 0,
			// which the range check rejects.
			string strSrcVer = ProjectFsp.GetFspVer( Global.ProjectFolder + "\\project.fsp" );
			string[] arrSrcVerList = strSrcVer.Split('.');
			int.TryParse( arrSrcVerList[0], out m_nSrcPrjVer );
			if( ( m_nSrcPrjVer < 5 ) || ( m_nSrcPrjVer > 10 ) )
			{
				MessageBox.Show( "Incorrect project version!" );
				this.Close();
				return;
			}

			// Backup name: the upgrade path without extension plus ".e<version>.ecmx", then "(1)",
			// "(2)" and so on while taken; e.g. "lesson.ecmx" at version 7 gives "lesson.e7.ecmx",
			// then "lesson.e7(1).ecmx".
			if( m_strSourceType == "ecmX" )
			{
				txtSrcProjFd.Text = m_strSource;
				m_strBackupPrjFile = Path.ChangeExtension( m_strUpgradePrjFile, null );
				string nameTemp = m_strBackupPrjFile + ".e" + m_nSrcPrjVer.ToString();
				m_strBackupPrjFile = nameTemp + ".ecmx";
				int cnt = 0;
				while( File.Exists( m_strBackupPrjFile ) )
				{
					cnt++;
					m_strBackupPrjFile = nameTemp + "("+ cnt.ToString()+ ")"+ ".ecmx";
				}

				lBakProjFd.Text = Global.contractStr( m_strBackupPrjFile, this.lBakProjFd.Width, this.lTestLen );
			}
			else if( m_strSourceType == "ecm" )
			{
				// For "ecm" the backup label shows the source path itself.
				txtSrcProjFd.Text = m_strSource;
				lBakProjFd.Text = Global.contractStr( txtSrcProjFd.Text, this.lBakProjFd.Width, this.lTestLen );
			}
			else
			{
				txtSrcProjFd.Text = Global.ProjectFolder;
				lBakProjFd.Text = Global.contractStr( txtSrcProjFd.Text, this.lBakProjFd.Width, this.lTestLen );
			}
				
			lDestProjFile.Text = Global.contractStr( m_strUpgradePrjFile, this.lDestProjFile.Width, this.lTestLen );

			// The timer starts the conversion after Load returns.
			tmrStart.Enabled = true;
		}

		private void frmFmtCvt_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Refusing to close mid-run is why the tick clears m_bRunning before each Close.
			if( m_bRunning == true )
				e.Cancel = true;
			else
			{
				if( m_strSourceType != "fsp" )
				{
					// Only non-"fsp" sources own a temporary project folder, so the folder is
					// deleted only for them.
					Global.FsDeleteFolder( Global.ProjectFolder );
				}
			}
		}

		// strSrcFolder is project folder, it must have project.fsp, and media.fs
		private bool CheckEssentialFiles()
		{
			// Paths that begin with two backslashes are rejected as network paths.
			if( Global.ProjectFolder.Substring( 0, 2 ) == "\\\\" )
			{
				MessageBox.Show( "It is not a local path!" );
				return false;
			}

			if( !Directory.Exists( Global.ProjectFolder ) )
			{
				MessageBox.Show( "Project Folder \"" + Global.ProjectFolder + "\" does not exist!" );
				return false;
			}

			if( !File.Exists( Global.ProjectFolder + "\\project.fsp" ) )
			{
				MessageBox.Show( "project.fsp does not exist!" );
				return false;
			}

			// Folder projects also need media.fs and index.html; extracted projects are checked
			// only for the folder and project.fsp.
			if( m_strSourceType == "fsp" )
			{
				if( !File.Exists( Global.ProjectFolder + "\\media.fs" ) )
				{
					MessageBox.Show( "media.fs does not exist!" );
					return false;
				}

				if( !File.Exists( Global.ProjectFolder + "\\index.html" ) )
				{
					MessageBox.Show( "index.html does not exist!" );
					return false;
				}

			}

			return true;
		}

		/// <summary>
		/// The project photo in the destination is moved aside as "bak.&lt;name&gt;" so the
		/// encfiles and template copies cannot overwrite it; the template is copied second, so its
		/// files win over encfiles. index.jpg and pic.jpg are then deleted and the photo is moved
		/// back.
		/// </summary>
		private void CopyTemplate( string strDstFolder )
		{
			string strPhotoFile = m_fspCvt.PhotoFile;
			if( File.Exists( strDstFolder + "\\" + strPhotoFile ) )
				Global.FsMoveFile( strDstFolder + "\\" + strPhotoFile, strDstFolder + "\\bak." + strPhotoFile, true );
			Global.FsCopyFolder( Global.AppPath + "\\encfiles", strDstFolder, true );
			Global.FsCopyFolder( Global.AppPath + "\\template\\" + m_fspCvt.Template, strDstFolder, true );
			Global.FsDeleteFile( strDstFolder + "\\index.jpg" );
			Global.FsDeleteFile( strDstFolder + "\\pic.jpg" );
			if( File.Exists( strDstFolder + "\\bak." + strPhotoFile ) )
				Global.FsMoveFile( strDstFolder + "\\bak." + strPhotoFile, strDstFolder + "\\" + strPhotoFile, true );
		}

		/// <summary>
		/// Starts fs2mp4_v8 with the header size, an initial progress of 5, a free tag of 1, the
		/// project's real-cursor setting and an end time of 0. Any nonzero result, negative ones
		/// included, becomes 1, which the tick counts as success.
		/// </summary>
		private int E8Upgrade( string strSrcEcm, string strDstFolder ) 
		{ 
			int nMediaWidth = 0, nMediaHeight = 0;
			FsApi.GetFileHeaderDim( m_strSourceFs, ref nMediaWidth, ref nMediaHeight );
			int nProgress = 5;

			int nRes = fs2mp4_v8( strSrcEcm, Global.ProjectFolder, strDstFolder, Global.AppPath,
				      ref nMediaWidth, ref nMediaHeight, ref nProgress, 1, Convert.ToInt32( m_fspCvt.RealCursor ), 0 );
				
			if( nRes != 0 )
				return 1; 
			return 0;
		}

		/// <summary>
		/// Like E8Upgrade but through fs2mp4_v9, which also takes the cursor highlight settings,
		/// the sound volume, bitrate and repeat with an empty sound file name, and nQPMin 10,
		/// nQPMax 25.
		/// </summary>
		private int E9Upgrade( string strSrcEcm, string strDstFolder ) 
		{ 
			int nBGMVolume = Convert.ToInt32( m_fspCvt.SoundVolume );
			int nBGMBitrate = Convert.ToInt32( m_fspCvt.SoundBitrate );
			int nBGMRepeat = Convert.ToInt32( m_fspCvt.SoundRepeat );
					
			int nMediaWidth = 0, nMediaHeight = 0;
			FsApi.GetFileHeaderDim( m_strSourceFs, ref nMediaWidth, ref nMediaHeight );
			int nProgress = 5;

			int nRes = fs2mp4_v9( strSrcEcm, Global.ProjectFolder, strDstFolder, Global.AppPath,
					  ref nMediaWidth, ref nMediaHeight, ref nProgress, 1,
					  Convert.ToInt32( m_fspCvt.RealCursor ), Convert.ToInt32( m_fspCvt.CursorYellowBG ), Convert.ToInt32( m_fspCvt.CursorClickRedBorder ),
					  "", nBGMVolume, nBGMBitrate, nBGMRepeat, 10, 25, 0 );

			if( nRes != 0 )
				return 1; 
			return 0;
		}

		/// <summary>
		/// Only versions 8 and 9 have a status function. The upgrades of other versions have
		/// finished before the first call, so they return -1.
		/// </summary>
		private int GetConvertTime()
		{
			int nTime = -1;
			switch( m_nSrcPrjVer )
			{
				case 8:
					nTime = getFs2mp4Status_v8();
					break;
				case 9:
					nTime = getFs2mp4Status_v9();
					break;
			}
													
			return nTime;
		}

		/// <summary>
		/// Versions 5 to 7 have nothing to stop, since their upgrade call is not polled.
		/// </summary>
		private void StopConvert()
		{
			switch( m_nSrcPrjVer )
			{
				case 8:
					stopFs2mp4_v8();
					break;
				case 9:
					stopFs2mp4_v9();
					break;
			}
		}

		/// <summary>
		/// Defaults to 0 rather than -1; it is called only after bHasVideoBufffer is set, which
		/// only versions 8 and 9 do.
		/// </summary>
		private int GetVideoConvertTime()
		{
			int nTime = 0;
			switch( m_nSrcPrjVer )
			{
				case 8:
					nTime = getFsVideo2mp4Status_v8();
					break;
				case 9:
					nTime = getFsVideo2mp4Status_v9();
					break;
			}
													
			return nTime;
		}

		/// <summary>
		/// Called only from the video loop's cancel branch.
		/// </summary>
		private void StopVideoConvert()
		{
			switch( m_nSrcPrjVer )
			{
				case 8:
					stopFsVideo2mp4_v8();
					break;
				case 9:
					stopFsVideo2mp4_v9();
					break;
			}
		}
	}
}
