/*
 * Declares part of MainForm's private state: two 3D offset vectors, the laser scanner in use,
 * three worker threads and three startup settings.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using ScanPackHelper;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices.ActiveDirectory;
using CADWelding;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Fonts;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using JalvaTor;
using JalvaTor.Properties;
using JalvaTor.Xceed;
using WeldingJobStore;
using pvcontrol;



namespace JalvaTor {
	public partial class MainForm : Form {
		#region Fields
		private Vector3D _keyenceOffset;
		private Vector3D _soloOffset;
		/// <summary>
		/// Readonly, like the job and scanner names below, so it can only be set while the form is
		/// being constructed and stays fixed afterwards.
		/// </summary>
		private readonly bool _autoStart;
		private LaserScanner _scanner;
		private Thread _threadFillJobList;
		private readonly string _jobToLoad;
		private readonly string _scannerToSelect;
		private Thread _threadSavePuddleImages;
		private Thread _threadFillUnitList;

		#endregion Fields
	}
}
