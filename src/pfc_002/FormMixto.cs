/*
 * Runs fatigue-life calculations for the mixed initiation–propagation module. It works either on
 * one initial-data file or on a tab-separated file of tests. For every point of a 795-point
 * crack-depth grid it computes an initiation value with each selected criterion and a propagation
 * value with each selected law, then writes one table per criterion–law pair. Per-depth state
 * lives in three unmanaged buffers and two Tensiones objects. Calls must run in order: initial
 * data is read, the grid is filled, `ley1` and the stress-intensity buffers are built, and only
 * then are the criteria and laws evaluated.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace pfc_002
{
	public partial class FormMixto : System.Windows.Forms.Form
	{
		//VARIABLES
		public bool md, swt, cross, paris, um1, um2, fm1, fm2, crit, ley, cond_met;
		/// <summary>
		/// Crack-orientation inputs handed to `ley1.set_grieta` and to every KitaTaka law. They
		/// stay 90, 90 and 0 unless the non-perpendicular option is on and its dialog is accepted.
		/// </summary>
		public double alfa1, alfa2, zpaso;
		/// <summary>
		/// Mirrors the check state of `menuItem12`. When true, both Calcular buttons ask for the
		/// three angle values before computing.
		/// </summary>
		public bool cond_grieta;
		/// <summary>
		/// Two stress-state objects. `tens2` is a copy of `tens1` with Q and sa negated (see
		/// colocaDatosIni), and the criteria evaluate both at each depth.
		/// </summary>
		public Tensiones tens1, tens2;
		public McDiarmid mcd;
		public SmithWatsonTopper swt1;
		public Crossland cross1;
		public Paris ley1;
		public KitaTaka ley2;
		public KitaTaka ley3;
		public KitaTaka ley4;
		public KitaTaka ley5;
		/// <summary>
		/// Per-depth results of calculaVida: `ni` from the criterion and `np` from the law. Both
		/// are recreated on every call, so each criterion–law pair starts from fresh arrays.
		/// </summary>
		public Vidas ni;
		public Vidas np;
		/// <summary>
		/// Unmanaged buffers of 795 doubles each, allocated in the constructor and freed in
		/// Dispose. `a` holds the depth grid; `fit` and `fit2` hold the larger and smaller
		/// corrected FIT values at each depth.
		/// </summary>
		public unsafe double* a, fit, fit2;
		/// <summary>
		/// Path of the current initial-data file. Each KitaTaka and Paris law object is constructed
		/// from it.
		/// </summary>
		public string path;
		/// <summary>
		/// Output directory ending in a backslash. During a test run it temporarily points into the
		/// current test's subfolder, and restauraPathwork brings it back.
		/// </summary>
		public string pathwork;
		/// <summary>
		/// Rows of the tests file as strings; row 0 is the header. Rows are rewritten in place and
		/// result columns are appended, then the whole list becomes Resumen.txt.
		/// </summary>
		public ArrayList listaEnsayos;
		
		// Datos Iniciales
		public double af, w, c, n, sy, sfat, su, sf, b, f, D;
		
		// Fin Datos Iniciales
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem13;
		/// <summary>
		/// Threshold value read from the initial data and passed to every KitaTaka law.
		/// </summary>
		private double dkth;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ProgressBar progressBar2;
		private System.Windows.Forms.Button button2;
		private System.ComponentModel.IContainer components;
		
		//		
		public FormMixto()
		{
			// The designer code must run first, because the tooltip calls below use `textBox1` and
			// `textBox2`.
			InitializeComponent();
			//Inicializar variables
			md = true; swt=false; cross=false;
			// Defaults select the McDiarmid criterion and the Paris law, so a run has at least one
			// of each even if the option menus are never opened.
			paris=true; um1=false; um2=false; fm1=false; fm2=false;
			toolTip1.SetToolTip(textBox1, "Fichero generado por el Módulo de Tensiones");
			toolTip1.SetToolTip(textBox2, "Fichero generado con Datos de Ensayos");
			tens1 = new Tensiones();
			tens2 = new Tensiones();
			// AllocHGlobal does not zero memory, so these buffers hold arbitrary values until
			// longGrieta and calculaFIT fill them.
			unsafe
			{
				// 795*8 bytes is room for 795 doubles, which matches the ne = 795 used by every
				// calculation path.
				a = (double *) System.Runtime.InteropServices.Marshal.AllocHGlobal(795*8).ToPointer();
				fit = (double *) System.Runtime.InteropServices.Marshal.AllocHGlobal(795*8).ToPointer();
				fit2 = (double *) System.Runtime.InteropServices.Marshal.AllocHGlobal(795*8).ToPointer();
			}
			crit=false; ley=false;
			// An angle pair of 90/90 with zero step is the default handed to the crack laws when
			// the non-perpendicular option is off.
			alfa1=90; alfa2=90; zpaso=0;
			cond_grieta=false;
		}
		//Métodos
		public string directorioTrabajo()
		{
			//Selecciona el directorio de trabajo donde almacenar resultados
			System.Windows.Forms.FolderBrowserDialog DirDlg = new System.Windows.Forms.FolderBrowserDialog();
			// Return convention: the chosen path with a backslash appended, null if no path is
			// set, or the string "0" on cancel. Callers test for "0" only.
			DirDlg.Description = "Selecciona directorio de trabajo donde\nalmacenar resultados del programa.";
			DirDlg.ShowNewFolderButton = true;
			DirDlg.RootFolder = System.Environment.SpecialFolder.MyComputer;
			if (DirDlg.ShowDialog() == DialogResult.OK)
			{
				if (DirDlg.SelectedPath != null)
				{
					string root = DirDlg.SelectedPath.ToString();
					// Appending the separator lets file and folder names be concatenated directly;
					// for example "C:\res" becomes "C:\res\".
					root = root + @"\";
					return(root);
				}
				else
					return(null);
			}
			else return("0");
		}
		/// <summary>
		/// Builds the result file name from a criterion prefix and a law code. For example, "SWT-"
		/// with lk = 3 becomes "SWT-UM2.xls". When `cond_met` is true it also adds this pair's
		/// column headings to the summary header.
		/// </summary>
		public string nombreResultados(string nfichero, int lk)
		{
			bool cond = true;
			string lkstring;
			switch (lk)
			{
				case 1: lkstring="PS";
					break;
				case 2: lkstring="UM1";
					break;
				case 3: lkstring="UM2";
					break;
				case 4: lkstring="FM1";
					break;
				case 5: lkstring="FM2";
					break;
				default: lkstring="error";
					break;
			}
			nfichero = nfichero + lkstring;
			// `cond_met` is true only for the first test (k == 1), so each pair adds its headings
			// once. The headings go in the same order in which escribeResultados later appends
			// that pair's values to every row.
			if(cond_met==cond) modificaCabecera(nfichero);
			nfichero = nfichero + ".xls";

			return(nfichero);
		}
		
		/// <summary>
		/// Maps ck (1 McD, 2 SWT, 3 Cross) to a name prefix and delegates to the string overload.
		/// Any other value yields the prefix "error-".
		/// </summary>
		public string nombreResultados(int ck, int lk)
		{
			//choice= 1-->mcd,2-->swt,3-->cross
			string ckstring;
			switch (ck)
			{
				case 1: ckstring = "McD-"; break;
				case 2: ckstring = "SWT-"; break;
				case 3: ckstring = "Cross-"; break;				
				default: ckstring = "error-"; break;
			}
			return(nombreResultados(ckstring, lk));
		}

		/// <summary>
		/// Appends three tab-terminated headings to row 0. For example, "McD-PS" adds
		/// "McD-PS:Ntot(ciclos)", "McD-PS:Ni(%)" and "McD-PS:a_ini(micras)". This requires
		/// `listaEnsayos` to be loaded.
		/// </summary>
		public void modificaCabecera(string Nmet)
		{
			//primero guardamos toda la cadena en un string
			string tmp;
			tmp= listaEnsayos[0].ToString();
			//ahora la sustituimos por otra modificada
			string tb;
			tb="\t";
			tmp=tmp+Nmet+":Ntot(ciclos)"+tb+Nmet+":Ni(%)"+tb+Nmet+":a_ini(micras)"+tb;
			listaEnsayos[0] = tmp;
		}
		
		/// <summary>
		/// Innermost step for one criterion–law pair. It fills `ni`/`np`, decides whether the
		/// header must be extended, and writes the .xls table. k = 0 is the single-file calculation
		/// and never touches `listaEnsayos`; k &gt;= 1 is the row index of the test being
		/// processed.
		/// </summary>
		public void calculaResultados(int ne, int k, int ck, int lk)
		{
			//choice= 1-->mcd,2-->swt,3-->cross
			
			calculaVida(ck, lk, ne);
			//Como la funcion nombreResultados necesita saber si es el primer ensayo se pone la condicion oportuna
			if(k==1){cond_met=true;}
			else{cond_met=false;}
			// `cond_met` has to be set before this call, because nombreResultados reads it to
			// decide whether to modify the header.
			string nfichero=nombreResultados(ck,lk);
			nfichero = pathwork + nfichero;
			//aqui comenzamos la escritura de resultados
			escribeResultados(nfichero, ne, k);
		}

		/// <summary>
		/// Runs every selected law for criterion ck, in the fixed order Paris, UM1, UM2, FM1, FM2;
		/// that order sets the column order of the summary. Paris reuses `ley1`, while the other
		/// laws get a new KitaTaka built from `path` each time.
		/// </summary>
		public void calculaResultados(int ne, int k, int ck)
		{
			//checkeamos leyes
			bool cond = true;
			int temp=0;
			if(paris==cond)
			{
				temp=1;
				calculaResultados(ne, k, ck, 1);
			}
			if (um1==cond)
			{
				temp=2;
				// A new KitaTaka is created for every criterion, so no state carries over from the
				// previous criterion's run.
				ley2= new KitaTaka(path);
				calculaResultados(ne, k, ck, 2);
			}
			if (um2==cond)
			{
				temp=3;
				ley3= new KitaTaka(path);
				calculaResultados(ne, k, ck, 3);
			}
			if (fm1==cond)
			{
				temp=4;
				ley4= new KitaTaka(path);
				calculaResultados(ne, k, ck, 4);
			}
			if(fm2==cond)
			{
				ley5= new KitaTaka(path);
				calculaResultados(ne, k, ck, 5);
			}
			else
			{
				// This branch runs only when FM2 is off; it reports an error if no earlier law ran
				// either (`temp` still 0).
				if (temp==0) MessageBox.Show("Error calculando propagación","Error!!!");
			}
			return;
		}
		
		/// <summary>
		/// Entry point for one data set. It builds the Paris object `ley1` and the FIT buffers
		/// once, then runs each selected criterion. `ley1` is needed even when Paris is not
		/// selected, because criterio_mcd and escribeResultados use its conversion methods.
		/// </summary>
		public void calculaResultados(int ne, int k)
		{
			//checkeamos criterios
			bool cond=true; int temp=0;
			// `path` must already point to the current initial-data file, because the law object
			// is built from it.
			ley1 = new Paris(path);
			ley1.set_grieta(alfa1, alfa2, zpaso);
			ley1.w=w;
			// Must come before any criterion, because every law receives `fit` and
			// escribeResultados prints `fit`/`fit2`.
			calculaFIT(ne);
			
			if(md==cond)
			{
				temp=1;
				mcd = new McDiarmid();
				calculaResultados(ne, k, 1);
			}
			if (swt==cond)
			{
				temp=2;
				swt1 = new SmithWatsonTopper();
				calculaResultados(ne, k, 2);
			}
			// Criteria run in the order McDiarmid, SWT, Crossland. The message appears only when
			// Crossland is off and neither earlier criterion ran.
			if (cross==cond)
			{
				cross1 = new Crossland();
				calculaResultados(ne, k, 3);
			}
			else
			{
				if (temp==0) MessageBox.Show("Error calculando criterios","Error!!!");
			}
			return;
		}
		
		/// <summary>
		/// For each depth a[i] it takes ley1.FIT at +1 and −1, divides both by correccionKi(a[i]),
		/// and stores the larger in `fit` and the smaller in `fit2`. ne must not exceed 795, the
		/// size of both the local arrays and the buffers.
		/// </summary>
		public unsafe void calculaFIT(int ne)
		{				
			int i=0;
			double cte;			
			// These per-depth intermediates are kept only for the duration of this call.
			double[] kmax_v = new double[795];
			double[] kmin_v = new double[795];
			double[] cte_v = new double[795];
			
			progressBar2.Value=0;progressBar2.Minimum=0;progressBar2.Maximum=ne; progressBar2.Step=1;
			// With ne <= 0 the loop body is skipped and the buffers keep their previous contents.
			if (0<ne)
			{
				do
				{
					//--------
					kmax_v[i] = ley1.FIT(*(a+i),1);
					kmin_v[i] = ley1.FIT(*(a+i),-1);
					// The max/min pair below makes `fit` independent of which sign of the FIT call
					// gives the larger value.
					cte_v[i] = ley1.correccionKi(*(a+i));
					//calcula los fit para rmax y rmin
					cte=1/(cte_v[i]);
					*(fit+i) = Math.Max(kmax_v[i],kmin_v[i])*cte;
					*(fit2+i) = Math.Min(kmax_v[i],kmin_v[i])*cte;
					//-----------------------------------------
					progressBar2.PerformStep();
					i=i+1;
				}while(i<ne);
			}
			// The bar is reset so the next phase can reuse it from zero.
			progressBar2.Value=0;
			return;
		}
		//ABRIR UN FICHERO DONDE GUARDAR SIN MÁS
		public string nSaveFile(string title1)
		{
			SaveFileDialog open = new SaveFileDialog();
			open.Filter = "Fichero txt (*.txt)|*.txt|Cualquier extensión (*.*)|*.*";
			open.FilterIndex = 1;
			open.Title=title1;
			open.RestoreDirectory = true;
			// Returns the chosen file name, or "0" when the dialog is cancelled, using the same
			// convention as directorioTrabajo.
			if(open.ShowDialog() == DialogResult.OK)
			{
				if(open.FileName != null)
				{
					string nFile=open.FileName.ToString();//nFile es el string con el path del fichero
					return(nFile);
				}
				else return(null);
			}
			else return("0");
		}

		/// <summary>
		/// Writes the chosen file path into the given text box. On cancel it writes "---", which
		/// later fails to open as a file and so reaches the caller's catch block.
		/// </summary>
		public void nFichero(System.Windows.Forms.TextBox t1)
		{
			//carga fichero txt a partir de dialogo
			OpenFileDialog open = new OpenFileDialog();
			open.Filter = "Fichero txt (*.txt)|*.txt|Cualquier extensión (*.*)|*.*";
			open.FilterIndex = 1;
			open.RestoreDirectory = true;
			// A cancelled dialog must not leave the old path visible, because both Calcular
			// buttons read the box text directly.
			if(open.ShowDialog() == DialogResult.OK)
			{
				if(open.FileName != null)
				{
					t1.Text=open.FileName.ToString();
				}
			}
			else
				t1.Text = "---";
		}

		/// <summary>
		/// Reads a "key:value" file line by line and keeps only the text after the first colon. A
		/// line without a colon is kept whole, since IndexOf returns −1 and Substring(0) is the
		/// full line. The resulting list is then handed to colocaDatosIni.
		/// </summary>
		public void leeDatosIni(string path1)
		{
			string texto;
			System.IO.FileStream fs = new System.IO.FileStream(path1, System.IO.FileMode.Open);
			System.IO.StreamReader sr = new System.IO.StreamReader(fs);

			ArrayList tmpi = new ArrayList();
			string seps=":";
			texto=sr.ReadLine(); //lee la primera linea
			if(texto!=null)
			{
				do
				{
					// An empty value such as "Xmin:" becomes an empty string. That is harmless
					// because colocaDatosIni skips those positions without parsing them.
					texto = texto.Substring(texto.IndexOf(seps)+1);
					tmpi.Add(texto);
					texto = sr.ReadLine(); //lee siguiente linea
				}while(texto!=null);
			}
			sr.Close();
			fs.Close();

			// Values are consumed purely by position. A file with fewer lines than expected makes
			// the enumerator's Current throw InvalidOperationException.
			colocaDatosIni(tmpi);
		}
		
		/// <summary>
		/// Assigns fields by line position, in the order escribeDatosIni writes them: header, R, E,
		/// nu, mu, P, Q, sa, one skipped line, five geometry lines, then eleven material values.
		/// Moving or inserting a line in that file shifts every later value.
		/// </summary>
		public void colocaDatosIni(IEnumerable ListaDatos)
		{
			IEnumerator Datos = ListaDatos.GetEnumerator();
			// The first element is the "%Datos del Ensayo" header and carries no value.
			Datos.MoveNext();      //cabecera
			Datos.MoveNext();		//R
			tens1.R = double.Parse(Datos.Current.ToString());
			Datos.MoveNext();
			tens1.E = double.Parse(Datos.Current.ToString());
			Datos.MoveNext();
			tens1.nu = double.Parse(Datos.Current.ToString());
			Datos.MoveNext();
			tens1.mu = double.Parse(Datos.Current.ToString());
			Datos.MoveNext();
			tens1.P = double.Parse(Datos.Current.ToString());
			Datos.MoveNext();
			tens1.Q = double.Parse(Datos.Current.ToString());
			Datos.MoveNext();
			tens1.sa = double.Parse(Datos.Current.ToString());
			Datos.MoveNext();
			//Parametros de tension2
			tens2.R = tens1.R;
			tens2.E = tens1.E;
			tens2.nu = tens1.nu;
			tens2.mu = tens1.mu;
			tens2.P = tens1.P;
			tens2.Q = -tens1.Q;
			tens2.sa = -tens1.sa;
			//TABLA COLUMNAS SIGUIENTES FICH DATOS INICIALES
			//Xmin
			Datos.MoveNext();
			//Xmax
			Datos.MoveNext();
			//Y
			Datos.MoveNext();
			//Z
			Datos.MoveNext();
			//Precision
			Datos.MoveNext();
			//le
			Datos.MoveNext();
			// The "le" line is stored in `sy`, "lr" in `su` and "lf" in `sfat`. The criteria then
			// use `sfat` and `su`, while `sf` and `b` enter the life exponentials.
			sy = double.Parse(Datos.Current.ToString());
			//lr
			Datos.MoveNext();
			su = double.Parse(Datos.Current.ToString());
			//lf
			Datos.MoveNext();
			sfat = double.Parse(Datos.Current.ToString());
			//sf
			Datos.MoveNext();
			sf = double.Parse(Datos.Current.ToString());
			//b
			Datos.MoveNext();
			b = double.Parse(Datos.Current.ToString());
			//c
			Datos.MoveNext();
			c = double.Parse(Datos.Current.ToString());
			//n
			Datos.MoveNext();
			n = double.Parse(Datos.Current.ToString());
			//dkth
			Datos.MoveNext();
			dkth = double.Parse(Datos.Current.ToString());
			//f
			Datos.MoveNext();
			f = double.Parse(Datos.Current.ToString());
			//D
			Datos.MoveNext();
			D = double.Parse(Datos.Current.ToString());
			//fin de datos
			Datos.MoveNext();
			//now calculamos los parametros importantes
			tens1.calculaRadio();
			// Called only after both objects hold every parameter set above.
			tens2.calculaRadio();
		}
		
		/// <summary>
		/// Loads the tests file verbatim, one string per line. Row 0 is the header and each further
		/// row is one test.
		/// </summary>
		public void leeDatosEnsayos(string path1)
		{
            string texto;
			System.IO.FileStream fs = new System.IO.FileStream(path1, System.IO.FileMode.Open);
			System.IO.StreamReader sr = new System.IO.StreamReader(fs);

			// A new list replaces any previous one, so the appended result columns of an earlier
			// run are discarded.
			listaEnsayos = new ArrayList();
			texto=sr.ReadLine(); 
			if(texto!=null)
			{
				do
				{
					listaEnsayos.Add(texto);
					texto = sr.ReadLine(); //lee siguiente linea
				}while(texto!=null);
			}
			sr.Close();
			fs.Close();
		}
		
		//--calculaEnsayos--
		//funciones subordinadas.
		public string escribeDatosIni(string pathDir, int nensayo)
		{
			// Splits test row `nensayo` on tabs in the fixed order name, one kept column, LE, LR,
			// LF, sf, b, c, n, dkth, f, D, R, E, nu, mu, P, Q, sa, a0, and a last column. It
			// writes them to a per-test initial-data file and returns that file's path, or "0" on
			// any failure.
			string temp= listaEnsayos[nensayo].ToString();
			string sep="\t";
			string nfichero;
			// A row with too few tabs makes IndexOf return −1 and Remove throw; the catch then
			// returns "0", which stops calculaEnsayos.
			try
			{
				//obtenemos el nombre del ensayo
				string Nens = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
				// Each pair of lines takes the text before the next tab, then drops that text and
				// the tab from `temp`.
				temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
				string dato1 = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
				temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
				string LE = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
				temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
				string LR = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
				temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
				string LF = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
				temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
				string sfs = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
				temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
				string bs = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
				temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
				string cParis = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
				temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
				string nParis = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
				temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
				string dkths = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
				temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
				string fdato = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
				temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
				string Ddato = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
				temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
				string R = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
				temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
				//ojo es importante usar e9 en vez de e+9
				string E = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
				E = E + "e9";
				temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
				string nu = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
				temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
				string mu = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
				temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
				string p = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
				temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
				string q = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
				temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
				//multiplicamos el sa por e6 para pasarlo de megapascales a pascales
				string sa = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
				// sa carries a sign-reversed value with "e6" appended. For example, "100" becomes
				// "-100e6"; it is written below as "-100000000".
				string tempo = sa+"e6";
				tempo = "-" + tempo;
				temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
				//ponemos el a0 de propagacion a m
				string x = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
				// The "e-3" suffix scales the value: "0.5" becomes "0.5e-3", so `af` = 0.0005. The
				// suffixed text is what goes back into the row.
				x = x+ "e-3";
				af = double.Parse(x);
				temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
				
				// Everything after the last tab becomes `w`, so this column must be the final one
				// and hold a single number.
				string q1 = temp;
				w = double.Parse(temp);

				//arreglamos la lista
				temp = Nens;
				// The row is reduced to name, the kept column, P, Q, sa, a0 and the last value,
				// each followed by a tab; ajusteCabecera trims the header to the same layout.
				// Result columns are appended later.
				temp = Nens+sep+dato1+sep+p+sep+q+sep+sa+sep+x+sep+q1+sep;
				listaEnsayos[nensayo] = temp;
				//Creamos un directorio
				crearDirectorio(pathDir, Nens);
				// `pathwork` now points into the test's own folder, so the .xls tables of this
				// test land there until restauraPathwork runs.
				pathDir = pathDir + Nens;
				pathDir = pathDir + @"\";
				//guardamos esta variable para poder usarla para guardar resultados
				//sin tener que aplicarle tantos cambios, simplemente a añadir el nombre del fichero xls
				pathwork=pathDir;
				nfichero= pathDir+Nens;//carga el nuevo path con el fichero recien creado.
				nfichero = nfichero+".txt";
				//Aqui se comienza a crear el fichero con los datos de entrada
				System.IO.FileStream fs = new System.IO.FileStream(nfichero, System.IO.FileMode.Create);
				System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);
				sw.Write("%Datos del Ensayo "); sw.WriteLine(Nens);
				sw.Write("R:"); sw.WriteLine(R);
				sw.Write("E:"); sw.WriteLine(E);
				sw.Write("nu:"); sw.WriteLine(nu);
				sw.Write("mu:"); sw.WriteLine(mu);
				sw.Write("P(N):"); sw.WriteLine(p);
				sw.Write("Q(N):"); sw.WriteLine(q);
				//sigma a en valor absoluto
				double t = Math.Abs(double.Parse(tempo));
				tempo = t.ToString();
				tempo = "-" + tempo;
				sw.Write("sa(Pa):"); sw.WriteLine(tempo); 
				sw.Write("Variable Dinámica:"); sw.WriteLine("0");
				sw.WriteLine("Xmin:");sw.WriteLine("Xmax:"); 
				sw.WriteLine("Y:");  sw.WriteLine("Z:"); sw.WriteLine("Precision:");
				sw.Write("LE[MPa]:"); sw.WriteLine(LE);
				sw.Write("LR[MPa]:"); sw.WriteLine(LR);
				sw.Write("LF[MPa]:"); sw.WriteLine(LF);
				sw.Write("sf[MPa]:"); sw.WriteLine(sfs);
				sw.Write("b:"); sw.WriteLine(bs);
				sw.Write("c-Paris:"); sw.WriteLine(cParis);
				sw.Write("n-Paris:"); sw.WriteLine(nParis);
				sw.Write("dkth[MPa m^0.5]:"); sw.WriteLine(dkths);
				sw.Write("f:"); sw.WriteLine(fdato);
				sw.Write("D[micras]:"); sw.WriteLine(Ddato);
				sw.Close();
				fs.Close();
			}
			catch(System.Exception exc1)
			{
				string mensaje = "Se ha producido un error en el proceso.\n\nConsulte el manual con el código\n";
				mensaje = mensaje + "FMedi";
				mensaje = mensaje + "\n\n" + exc1.ToString();
				MessageBox.Show(mensaje,"Error Controlado");
				// "0" is the failure marker that calculaEnsayos checks for.
				nfichero = "0";
			}
			return(nfichero);
		}
		
		//funciones basicas
		public void crearDirectorio(string pathDir, string subdir)
		{
			// `pathDir` is expected to end in a backslash, so a plain concatenation forms the
			// subfolder path.
			subdir = pathDir+subdir;
			try
			{
				// CreateDirectory also succeeds when the folder already exists. Errors are
				// reported here and not rethrown, so escribeDatosIni continues and may then fail
				// on the file itself.
				System.IO.DirectoryInfo di = System.IO.Directory.CreateDirectory(subdir);
			}
			catch(System.Exception exc1)
			{
				string mensaje = "Se ha producido un error en el proceso.\n\nConsulte el manual con el código\n";
				mensaje = mensaje + "FMcd";
				mensaje = mensaje + "\n\n" + exc1.ToString();
				MessageBox.Show(mensaje,"Error Controlado");
			}
		}
		//La cabecera de lista se reduce a las columnas que se conservan tras escribeDatosIni
		public void ajusteCabecera()
		{
			// Applies the same column walk as escribeDatosIni to the header row, keeping the same
			// seven columns. Header and data rows stay aligned before modificaCabecera adds the
			// result headings.
			string temp = listaEnsayos[0].ToString();
			string sep = "\t";
			try
			{
			string Nens = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
			temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
			string dato1 = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
			temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
			string LE = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
			temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
			string LR = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
			temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
			string LF = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
			temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
			string sfs = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
			temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
			string bs = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
			temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
			string cParis = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
			temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
			string nParis = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
			temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
			string dkths = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
			temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
			string fdato = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
			temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
			string Ddato = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
			temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
			string R = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
			temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
			string E = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
			temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
			string nu = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
			temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
			string mu = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
			temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
			string p = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
			temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
			string q = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
			temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
			string sa = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
			temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
			string A_ini = temp.Remove((temp.IndexOf(sep)),(temp.Length - temp.IndexOf(sep)));
			temp = temp.Substring(temp.IndexOf(sep)+1);//anulamos el primer dato del string
			string ctemp = temp;

			// Unlike the data rows, no unit suffixes are added here; the header text is kept as
			// read.
			temp = Nens+sep+dato1+sep+p+sep+q+sep+sa+sep+A_ini+sep+ctemp+sep;
			listaEnsayos[0] = temp;
			}
			catch(System.Exception exc1)
			{
				string mensaje = "Se ha producido un error en el proceso.\n\nConsulte el manual con el código\n";
				mensaje = mensaje + "FMedi2";
				mensaje = mensaje + "\n\n" + exc1.ToString();
				MessageBox.Show(mensaje,"Error Controlado");
			}
		}
		/// <summary>
		/// Processes every test row: it writes that test's initial-data file, reads it back, builds
		/// the depth grid and runs all selected pairs with k = row index. The bar maximum counts
		/// the header too, so it ends one step short of full.
		/// </summary>
		public void calculaEnsayos()
		{
			//La primera linea del ArrayList es la cabecera.
			progressBar1.Minimum=0;progressBar1.Maximum=(listaEnsayos.Count);progressBar1.Step=1;
			progressBar1.Value=0;
			this.Refresh();
			// Row 0 is the header, so tests start at index 1.
			int i=1;
			string nfichero;
			// This must run before the loop, because modificaCabecera appends to the header in its
			// reduced form.
			ajusteCabecera();
			if (0<(listaEnsayos.Count-1))
			{
				do
				{
					// On "0" the remaining tests are skipped; the caller still writes the summary
					// with the rows processed so far.
					nfichero = escribeDatosIni(pathwork, i);  //Aqui se lleva nfichero al path del fichero de datos creado en la funcion escribeDatosIni
					if (nfichero == "0")
					{
						MessageBox.Show("Error en fichero de\nDatos de Ensayos","Error!!!");
						return;
					}
					leeDatosIni(nfichero);
					path = nfichero;
					// Grid size and `af` come from this test. For example, with Count = 4 the loop
					// runs i = 1, 2, 3.
					longGrieta(af,795);
					calculaResultados(795,i);
					// Undoes the subfolder change made in escribeDatosIni so that the next test's
					// folder is created beside this one.
					restauraPathwork();
					i=i+1;
					progressBar1.PerformStep();
				}while((i-1)<(listaEnsayos.Count-1));
			}
			return;
		}
		
		/// <summary>
		/// Drops the last folder from a path that ends in a backslash. For example, "C:\res\T1\"
		/// becomes "C:\res\T1" and then "C:\res\".
		/// </summary>
		public void restauraPathwork()
		{
			string temp = pathwork;string sep = "\\";
			// The first Remove cuts the trailing separator; the second keeps everything up to and
			// including the new last separator.
			temp = temp.Remove((temp.LastIndexOf(sep)),(temp.Length - temp.LastIndexOf(sep)));
			pathwork = temp.Remove((temp.LastIndexOf(sep)+1),(temp.Length - temp.LastIndexOf(sep)-1));
		}
		
		//la grieta añadida solo es en el sentido a. La longitud de a coincide con el nº discretizado de puntos.
		public unsafe void longGrieta(double af, int ne)
		{
			// Fills all 795 grid values from `tens1.a` and overwrites the buffer on every call.
			int i=1;
			*(a)=tens1.a*0.00000001;
			do
			{
				// Steps 1–500 add 0.002·tens1.a each, and steps 501–794 add 0.02·tens1.a. With
				// tens1.a = 1, a[500] ≈ 1.0 and a[794] ≈ 1 + 294·0.02 = 6.88.
				if (i<501)
					*(a+i) = tens1.a * 0.002 + *(a+i-1);
				else
					*(a+i) = tens1.a * 0.02 + *(a+i-1);
				i=i+1;
			}while(i<795);
			return;
		}

		////////////////////////////////
		//MCDIARMID, SMITH-TOPPER,CROSSLAND
		public double criterio_mcd(double ak)
		{
			double sx1, sy1, sz1, txy1, txz1, tyz1;
			double sx2, sy2, sz2, txy2, txz2, tyz2;
			double dsx, dsy, dsz, dtxy, dtxz, dtyz;
			double taux,ti,ti1,ychungo,tau,sfac;
			double Sn1,Sn2,alphac,Snm,cteNm,alpha;
			double bbb,cte,xuponemesincognit;
			// `sfac` is sfat/√3; for example, sfat = 300 gives about 173.2.
			sfac=sfat/Math.Sqrt(3);
			bbb=su;
			xuponemesincognit=sf;
			cte=b;
			// The depth is passed as a ratio to `tens1.a`, while the other coordinate comes from
			// ley1.FConv2.
			tens1.za=ak/tens1.a;
			tens1.xa=1-ley1.FConv2(ak)/tens1.a;
			tens1.calculaTensiones1();
			// Each state's stress is the sum of calculaTensiones1 and calculaTensiones2, minus
			// calculaTensiones4, taken component by component.
			sx1 = tens1.sx;sy1 = tens1.sy;sz1 = tens1.sz;txy1 = tens1.txy;tyz1 = tens1.tyz;txz1 = tens1.txz;
			tens1.calculaTensiones2();
			sx1 = tens1.sx+sx1;
			sy1 = tens1.sy+sy1;
			sz1 = tens1.sz+sz1;
			txy1 = tens1.txy+txy1;
			tyz1 = tens1.tyz+tyz1;
			txz1 = tens1.txz+txz1;
			tens1.calculaTensiones4();
			sx1 = sx1-tens1.sx;
			sy1 = sy1-tens1.sy;
			sz1 = sz1-tens1.sz;
			txy1 = txy1-tens1.txy;
			tyz1 = tyz1-tens1.tyz;
			txz1 = txz1-tens1.txz;
			//2
			tens2.za=ak/tens1.a;
			tens2.xa=1-ley1.FConv2(ak)/tens2.a;
			tens2.calculaTensiones1();
			sx2 = tens2.sx;sy2 = tens2.sy;sz2 = tens2.sz;txy2 = tens2.txy;tyz2 = tens2.tyz;txz2 = tens2.txz;
			tens2.calculaTensiones2();
			sx2 = tens2.sx+sx2;
			sy2 = tens2.sy+sy2;
			sz2 = tens2.sz+sz2;
			txy2 = tens2.txy+txy2;
			tyz2 = tens2.tyz+tyz2;
			txz2 = tens2.txz+txz2;
			tens2.calculaTensiones4();
			sx2 = sx2-tens2.sx;
			sy2 = sy2-tens2.sy;
			sz2 = sz2-tens2.sz;
			txy2 = txy2-tens2.txy;
			tyz2 = tyz2-tens2.tyz;
			txz2 = txz2-tens2.txz;
			//------------------------BUSQUEDA -------------
			ti=0;
			ti1=0;
			ychungo=0;
			// The search over planes uses the difference between the two states.
			dsx = sx1-sx2;
			dsy = sy1-sy2;
			dsz = sz1-sz2;
			dtxy = txy1-txy2;
			dtyz = tyz1-tyz2;
			dtxz = txz1-txz2;
			// The sweep covers 0 to 90 degrees in 0.5-degree steps, which is 181 planes. Because
			// of >=, ties go to the later angle, and `ti1` keeps the angle of the largest |tau|.
			do
			{
				//sacamos el tau maximo
				mcd.alpha = ychungo;
				mcd.sx = dsx;
				mcd.sy = dsy;
				mcd.sz = dsz;
				mcd.txy = dtxy;
				mcd.tyz = dtyz;
				mcd.txz = dtxz;
				mcd.aplicacriterio();
				tau = mcd.tau;
				if (Math.Abs(tau)>=Math.Abs(ti))
				{
					ti=tau;
					ti1=ychungo;
				}
				ychungo=ychungo+0.5;
			}while(ychungo<=90);
			//con este angulo (ti1) hallamos la sn1
			mcd.alpha = ti1;
			mcd.sx = sx1;
			mcd.sy = sy1;
			mcd.sz = sz1;
			mcd.txy = txy1;
			mcd.tyz = tyz1;
			mcd.txz = txz1;
			mcd.aplicacriterio();
			mcd.calculaTensionN();
			Sn1= mcd.sn;
			//obtenido el mejor alfa1 ---> hallamos la tension asociada al plano perpendicular
			alpha=mcd.alpha;
			mcd.alpha = alpha+90;//con ello calulamos Sn2
			mcd.aplicacriterio();
			mcd.calculaTensionN();
			Sn2=mcd.sn;
			alphac = Math.Max(Sn1,Sn2);
			//----------------cambiamos tensiones por las del estado 2
			mcd.sx = sx2;
			mcd.sy = sy2;
			mcd.sz = sz2;
			mcd.txy = txy2;
			mcd.tyz = tyz2;
			mcd.txz = txz2;
			mcd.aplicacriterio();
			mcd.calculaTensionN();
			Sn1 = mcd.sn;
			mcd.alpha = alpha;
			mcd.aplicacriterio();
			mcd.calculaTensionN();
			Sn2 = mcd.sn;
			Snm = Math.Max(Sn2, Sn1);
			cteNm = Math.Max(alphac,Snm);
			// With sfat = 300 and su = 600, taux ≈ 173.2/1200 ≈ 0.144.
			taux = sfac/(bbb*2);
			tau = Math.Abs(ti)*0.5+(cteNm*taux);
			// The shear is scaled by 1e-6 to match the MPa constants from the file. The result is
			// (tau/((taux+1)·0.5·sf))^(1/b)·0.5. Math.Pow returns NaN if the base is negative and
			// 1/b is not an integer.
			return Math.Pow((tau*0.000001)/((taux+1)*0.5*xuponemesincognit),1 / cte)*0.5;
		}
		
		/// <summary>
		/// Searches 0 to 180 degrees in 1-degree steps (181 planes) for the largest `swt` value of
		/// the object, given both states and their difference. It returns
		/// (E·max·1e-12/sf²)^(0.5/b)·0.5.
		/// </summary>
		public double criterio_swt(double ak)
		{
			//Variables de tension
			double sx1, sy1, sz1, txy1, txz1, tyz1 ;
			double sx2, sy2, sz2, txy2, txz2, tyz2 ;
			//Variables de SWT
			double alphagrados, chungo;

			double xuponemesincognit = sf;
			double cte = b;
			swt1.E = tens1.E;swt1.nu = tens1.nu;

			tens1.za=ak/tens1.a;
			// Here xa is fixed at 1, whereas criterio_mcd derives it from FConv2.
			tens1.xa = 1;
			tens1.calculaTensiones1();
			sx1 = tens1.sx;sy1 = tens1.sy;sz1 = tens1.sz;
			txy1 = tens1.txy;tyz1 = tens1.tyz;txz1 = tens1.txz;
			tens1.calculaTensiones2();
			sx1 = tens1.sx + sx1;
			sy1 = tens1.sy + sy1;
			sz1 = tens1.sz + sz1;
			txy1 = tens1.txy + txy1;
			tyz1 = tens1.tyz + tyz1;
			txz1 = tens1.txz + txz1;
			tens1.calculaTensiones4();
			sx1 = sx1 - tens1.sx;
			sy1 = sy1 - tens1.sy;
			sz1 = sz1 - tens1.sz;
			txy1 = txy1 - tens1.txy;
			tyz1 = tyz1 - tens1.tyz;
			txz1 = txz1 - tens1.txz;
			
			//2
			tens2.za=ak/tens1.a;
			tens2.xa = 1;
			
			tens2.calculaTensiones1();
			sx2 = tens2.sx;sy2 = tens2.sy;sz2 = tens2.sz;
			txy2 = tens2.txy;tyz2 = tens2.tyz;txz2 = tens2.txz;
			tens2.calculaTensiones2();
			sx2 = tens2.sx + sx2;
			sy2 = tens2.sy + sy2;
			sz2 = tens2.sz + sz2;
			txy2 = tens2.txy + txy2;
			tyz2 = tens2.tyz + tyz2;
			txz2 = tens2.txz + txz2;
			tens2.calculaTensiones4();
			sx2 = sx2 - tens2.sx;
			sy2 = sy2 - tens2.sy;
			sz2 = sz2 - tens2.sz;
			txy2 = txy2 - tens2.txy;
			tyz2 = tyz2 - tens2.tyz;
			txz2 = txz2 - tens2.txz;

			// A start value of −1e8 lets any larger plane value replace it on the first
			// comparison.
			chungo=-100000000;
			swt1.sx1=sx1;
			swt1.sy1=sy1;
			swt1.sz1=sz1;
			swt1.txy1=txy1;
			swt1.tyz1=tyz1;
			swt1.txz1=txz1;

			swt1.sx2=sx2;
			swt1.sy2=sy2;
			swt1.sz2=sz2;
			swt1.txy2=txy2;
			swt1.tyz2=tyz2;
			swt1.txz2=txz2;

			double sx = sx1-sx2;
			double sy = sy1-sy2;
			double sz = sz1-sz2;
			double txy = txy1-txy2;
			double tyz = tyz1-tyz2;
			double txz = txz1-txz2;
			swt1.sx=sx;
			swt1.sy=sy;
			swt1.sz=sz;
			swt1.txy=txy;
			swt1.tyz=tyz;
			swt1.txz=txz;
				
			alphagrados = 0;
			double chunguitodi;
			do
			{
				swt1.alpha = alphagrados;
				swt1.aplicacriterio();
				chunguitodi =swt1.swt;

				if (chunguitodi>chungo)
					chungo=chunguitodi;

				alphagrados=alphagrados+1;		
				}while(alphagrados<=180);
			// The result grows with E times the largest plane value; the exponent 0.5/b is half
			// that of the other two criteria.
			return Math.Pow((swt1.E*chungo*0.000000000001)/(xuponemesincognit*xuponemesincognit),0.5/cte)*0.5;
		}
		
		/// <summary>
		/// Evaluates Crossland once, with no plane search, and scales the result by b/t. Since t =
		/// sfat/√3 and b = sfat/0.85, that ratio is √3/0.85 ≈ 2.038 for any nonzero sfat.
		/// </summary>
		public double criterio_cross(double ak)
		{
			//Variables de tension
			double sx1, sy1, sz1, txy1, txz1, tyz1 ;
			double sx2, sy2, sz2, txy2, txz2, tyz2 ;
			
			double auxiliarsfac = sfat/Math.Sqrt(3);
			double xuponemesincognit = sf;
			double cte = b;
			tens1.za=ak/tens1.a;
			tens1.xa = 1.0;
			tens1.calculaTensiones1();
			sx1 = tens1.sx;sy1 = tens1.sy;sz1 = tens1.sz;
			txy1 = tens1.txy;tyz1 = tens1.tyz;txz1 = tens1.txz;
			tens1.calculaTensiones2();
			sx1 = tens1.sx + sx1;
			sy1 = tens1.sy + sy1;
			sz1 = tens1.sz + sz1;
			txy1 = tens1.txy + txy1;
			tyz1 = tens1.tyz + tyz1;
			txz1 = tens1.txz + txz1;
			tens1.calculaTensiones4();
			sx1 = sx1 - tens1.sx;
			sy1 = sy1 - tens1.sy;
			sz1 = sz1 - tens1.sz;
			txy1 = txy1 - tens1.txy;
			tyz1 = tyz1 - tens1.tyz;
			txz1 = txz1 - tens1.txz;
			//2
			tens2.za=ak/tens1.a;
			tens2.xa = 1.0;
			
			tens2.calculaTensiones1();
			sx2 = tens2.sx;sy2 = tens2.sy;sz2 = tens2.sz;
			txy2 = tens2.txy;tyz2 = tens2.tyz;txz2 = tens2.txz;
			tens2.calculaTensiones2();
			sx2 = tens2.sx + sx2;
			sy2 = tens2.sy + sy2;
			sz2 = tens2.sz + sz2;
			txy2 = tens2.txy + txy2;
			tyz2 = tens2.tyz + tyz2;
			txz2 = tens2.txz + txz2;
			tens2.calculaTensiones4();
			sx2 = sx2 - tens2.sx;
			sy2 = sy2 - tens2.sy;
			sz2 = sz2 - tens2.sz;
			txy2 = txy2 - tens2.txy;
			tyz2 = tyz2 - tens2.tyz;
			txz2 = txz2 - tens2.txz;

			cross1.sx1=sx1;
			cross1.sy1=sy1;
			cross1.sz1=sz1;
			cross1.txy1=txy1;
			cross1.tyz1=tyz1;
			cross1.txz1=txz1;

			cross1.sx2=sx2;
			cross1.sy2=sy2;
			cross1.sz2=sz2;
			cross1.txy2=txy2;
			cross1.tyz2=tyz2;
			cross1.txz2=txz2;

			cross1.t=auxiliarsfac;
			// This `b` is a property of the Crossland object, not the form's exponent `b` used in
			// the return line.
			cross1.b=sfat*(1/0.85);

			cross1.aplicacriterio();
			double tau_xy_a  = (cross1.b/cross1.t) * cross1.cross;

			// The value is scaled by 1e-6 and divided by sf, and the same 1/b exponent and factor
			// 0.5 are applied as in criterio_mcd.
			return Math.Pow(tau_xy_a*(1/xuponemesincognit)*0.000001,1/cte)*0.5;
		}
		
		//////////////////////////////////
		//LEYES PURAS
		public unsafe double ley_paris(int k)
		{
			// The law parameters are copied before every call, so the values read for the current
			// test are always the ones used.
			ley1.c=c;
			ley1.n=n;
			ley1.w=w;
			// The grid, the upper FIT buffer and the depth index are passed over the full 795
			// points; `fit2` is not given to any law.
			return ley1.calculaVida(a,fit,k,progressBar2,795);
		}
		/// <summary>
		/// Each KitaTaka law additionally receives the threshold, `sfat` and the crack angles. The
		/// um2, fm1 and fm2 variants below do the same on their own objects.
		/// </summary>
		public unsafe double ley_um1(int k)
		{
			ley2.c=c;
			ley2.n=n;
			ley2.w=w;
			ley2.dkth=dkth;
			ley2.sf=sfat;
			ley2.alfa1=alfa1;
			ley2.alfa2=alfa2;
			ley2.zpaso=zpaso;
			return ley2.calculaVida(a,fit,k,progressBar2,795);
		}

		public unsafe double ley_um2(int k)
		{
			ley3.c=c;
			ley3.n=n;
			ley3.w=w;
			ley3.dkth=dkth;
			ley3.sf=sfat;
			ley3.alfa1=alfa1;
			ley3.alfa2=alfa2;
			ley3.zpaso=zpaso;
			return ley3.calculaVida(a,fit,k,progressBar2,795);
		}

		public unsafe double ley_fm1(int k)
		{
			ley4.c=c;
			ley4.n=n;
			ley4.w=w;
			ley4.dkth=dkth;
			ley4.sf=sfat;
			ley4.alfa1=alfa1;
			ley4.alfa2=alfa2;
			ley4.zpaso=zpaso;
			return ley4.calculaVida(a,fit,k,progressBar2,795);
		}

		public unsafe double ley_fm2(int k)
		{
			ley5.c=c;
			ley5.n=n;
			ley5.w=w;
			ley5.dkth=dkth;
			ley5.sf=sfat;
			ley5.alfa1=alfa1;
			ley5.alfa2=alfa2;
			ley5.zpaso=zpaso;
			return ley5.calculaVida(a,fit,k,progressBar2,795);
		}

		//VIDA DE INICIACIÓN Y DE PROPAGACIÓN EN CADA PROFUNDIDAD
		public unsafe void calculaVida(int ck, int lk, int ne)
		{
			//ck= 1-->mcd,2-->swt,3-->cross; lk= 1-->PS,2-->UM1,3-->UM2,4-->FM1,5-->FM2
			ni = new Vidas(ne);
			// `ni` and `np` must exist before escribeResultados, which reads both.
			np = new Vidas(ne);
			// The bar is configured for ne steps, and any stepping is left to the calls made
			// inside the loop.
			progressBar2.Value=0;progressBar2.Minimum=0;progressBar2.Maximum=ne; progressBar2.Step=1;
			// For each depth i, the criterion is evaluated at a[i] and the law receives i. Laws
			// read the shared grid and `fit` through their own pointers.
			for(int i=0; i<ne; i++)
			{
				switch (ck)
				{
					case 1: ni[i] = criterio_mcd(*(a+i)); break;
					case 2: ni[i] = criterio_swt(*(a+i)); break;
					case 3: ni[i] = criterio_cross(*(a+i)); break;
				}
				switch (lk)
				{
					case 1: np[i] = ley_paris(i); break;
					case 2: np[i] = ley_um1(i); break;
					case 3: np[i] = ley_um2(i); break;
					case 4: np[i] = ley_fm1(i); break;
					case 5: np[i] = ley_fm2(i); break;
				}
			}
			progressBar2.Value=0;
		}

		/// <summary>
		/// Writes one .xls text table per pair with a row per depth. The first row also carries the
		/// minimum total life and its depths. For k &gt;= 1, three result columns are added to the
		/// test's summary row.
		/// </summary>
		public unsafe void escribeResultados(string nfichero, int ne, int k)
		{
			//vida total mínima y profundidad a la que se da
			int imin=0;
			// The strict < keeps the shallowest depth on ties. A NaN total never compares lower,
			// so it is chosen only if it sits at index 0.
			for(int i=1; i<ne; i++)
			{
				if(ni[i]+np[i] < ni[imin]+np[imin]) imin=i;
			}
			double Ntmin = ni[imin]+np[imin];
			// The FConv value is reported multiplied by 1e6, and the header labels it in micras.
			double aini = ley1.FConv(*(a+imin))*1e6;
			// FileMode.Create overwrites a table left by an earlier run.
			System.IO.FileStream fs = new System.IO.FileStream(nfichero,System.IO.FileMode.Create);
			System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);
			escribeCabecera(sw);
			for(int i=0; i<ne; i++)
			{
				sw.Write((*(a+i)).ToString()+"\t"+ley1.FConv(*(a+i)).ToString()+"\t"+(*(fit+i)).ToString()+"\t"+(*(fit2+i)).ToString());
				sw.Write("\t"+ni[i].ToString()+"\t"+np[i].ToString()+"\t"+(ni[i]+np[i]).ToString());
				// Only row 0 gets the three extra columns, matching the last three headings
				// written by escribeCabecera.
				if(i==0) sw.Write("\t"+Ntmin.ToString()+"\t"+((*(a+imin))*1e6).ToString()+"\t"+aini.ToString());
				sw.WriteLine();
			}
			sw.Close();
			fs.Close();
			//en el cálculo de ensayos se añaden Ntot, Ni(%) y a_ini a la fila del ensayo
			if(k>=1)
			{
				// Ni(%) is the initiation share at the minimum. For example, ni = 2000 and np =
				// 6000 give Ntot = 8000 and 25 %. The row already ends in a tab, so the values
				// concatenate cleanly.
				listaEnsayos[k] = listaEnsayos[k].ToString()+Ntmin.ToString()+"\t"+(100*ni[imin]/Ntmin).ToString()+"\t"+aini.ToString()+"\t";
			}
		}

		/// <summary>
		/// Ten tab-separated headings: the first seven apply to every row, and the last three only
		/// to the first.
		/// </summary>
		public void escribeCabecera(System.IO.StreamWriter sw)
		{
			sw.WriteLine("z[m]\ta[m]\tKmax[MPa m^0.5]\tKmin[MPa m^0.5]\tNi[ciclos]\tNp[ciclos]\tNt[ciclos]\tNt_min[ciclos]\tz_ini[micras]\ta_ini[micras]");
			return;
		}

		/// <summary>
		/// Writes every row of `listaEnsayos`, header included, to Resumen.txt in the current
		/// `pathwork`.
		/// </summary>
		public void escribeResumen()
		{
			int i;
			string nfichero="Resumen.txt";
			nfichero = pathwork + nfichero;
			System.IO.StreamWriter sw;
			System.IO.FileStream fs = new System.IO.FileStream(nfichero,System.IO.FileMode.Create);
			sw = new System.IO.StreamWriter(fs);
			i=0;
			// With an empty list the file is created but left empty.
			if (0<(listaEnsayos.Count))
			{
				do
				{
					sw.WriteLine(listaEnsayos[i].ToString());
					i=i+1;
				}while(i<(listaEnsayos.Count));
			}
			
			sw.Close();
			fs.Close();
			return;
		}

		/// <summary>
		/// The unmanaged buffers are released whether or not `disposing` is true. Setting the
		/// pointers to null turns a repeated Dispose into FreeHGlobal(IntPtr.Zero), which does
		/// nothing.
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
			// Any unsafe access to `a`, `fit` or `fit2` after this point would use a null pointer.
			unsafe
			{
				// Libera los tres buffers reservados en el constructor
				System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)a); a = null;
				System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)fit); fit = null;
				System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)fit2); fit2 = null;
			}
			base.Dispose( disposing );
		}

		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Builds the menus, the two file-selection labels with their read-only boxes, the two
		/// Calcular buttons (both disabled until a file is chosen) and the two progress bars. The
		/// bar maxima set here are replaced at run time.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.button2 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.progressBar2 = new System.Windows.Forms.ProgressBar();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1,
																					  this.menuItem2,
																					  this.menuItem3,
																					  this.menuItem4});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem10});
			this.menuItem1.Text = "&Archivo";
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 0;
			this.menuItem10.Text = "Salir";
			this.menuItem10.Click += new System.EventHandler(this.menuItem10_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem9,
																					  this.menuItem14,
																					  this.menuItem13,
																					  this.menuItem11});
			this.menuItem2.Text = "Op&ciones";
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 0;
			this.menuItem9.Text = "Seleccionar criterios";
			this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
			// 
			// menuItem14
			// 
			this.menuItem14.Index = 1;
			this.menuItem14.Text = "Leyes de crecimiento";
			this.menuItem14.Click += new System.EventHandler(this.menuItem14_Click);
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 2;
			this.menuItem13.Text = "-";
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 3;
			this.menuItem11.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem12});
			this.menuItem11.Text = "Cálculo Avanzado";
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 0;
			this.menuItem12.Text = "Grieta no perpendicular";
			this.menuItem12.Click += new System.EventHandler(this.menuItem12_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem5,
																					  this.menuItem6,
																					  this.menuItem7});
			this.menuItem3.Text = "Ir a...";
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 0;
			this.menuItem5.Text = "Módulo de tensiones";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 1;
			this.menuItem6.Text = "Módulo de Iniciación";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 2;
			this.menuItem7.Text = "Módulo de Propagación";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 3;
			this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem8});
			this.menuItem4.Text = "Ay&uda";
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 0;
			this.menuItem8.Text = "Acerca de...";
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(48, 120);
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(528, 20);
			this.textBox1.TabIndex = 5;
			this.textBox1.Text = "---";
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(48, 256);
			this.textBox2.Name = "textBox2";
			this.textBox2.ReadOnly = true;
			this.textBox2.Size = new System.Drawing.Size(528, 20);
			this.textBox2.TabIndex = 6;
			this.textBox2.Text = "---";
			// 
			// label3
			// 
			this.label3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label3.Location = new System.Drawing.Point(24, 88);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(176, 23);
			this.label3.TabIndex = 8;
			this.label3.Text = "Fichero de Datos Iniciales:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.label3.Click += new System.EventHandler(this.label3_Click);
			// 
			// label4
			// 
			this.label4.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label4.Location = new System.Drawing.Point(32, 224);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(176, 23);
			this.label4.TabIndex = 9;
			this.label4.Text = "Fichero de Datos de Ensayos:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.label4.Click += new System.EventHandler(this.label4_Click);
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 403);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Size = new System.Drawing.Size(634, 32);
			this.statusBar1.TabIndex = 0;
			this.toolTip1.SetToolTip(this.statusBar1, "Procesos");
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.button2,
																					this.button1});
			this.groupBox1.Location = new System.Drawing.Point(16, 56);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(600, 304);
			this.groupBox1.TabIndex = 11;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Operaciones con ficheros";
			// 
			// button2
			// 
			this.button2.Enabled = false;
			this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button2.Location = new System.Drawing.Point(184, 248);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(176, 32);
			this.button2.TabIndex = 13;
			this.button2.Text = "Calcula&r";
			this.toolTip1.SetToolTip(this.button2, "Obtener resultados");
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button1
			// 
			this.button1.Enabled = false;
			this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button1.Location = new System.Drawing.Point(184, 112);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(176, 32);
			this.button1.TabIndex = 12;
			this.button1.Text = "Calcula&r";
			this.toolTip1.SetToolTip(this.button1, "Obtener resultados");
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(104, 408);
			this.progressBar1.Maximum = 10;
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(168, 23);
			this.progressBar1.Step = 1;
			this.progressBar1.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(304, 408);
			this.label1.Name = "label1";
			this.label1.TabIndex = 2;
			this.label1.Text = "Proceso Actual:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 408);
			this.label2.Name = "label2";
			this.label2.TabIndex = 3;
			this.label2.Text = "Proceso global:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// progressBar2
			// 
			this.progressBar2.Location = new System.Drawing.Point(408, 408);
			this.progressBar2.Maximum = 1000;
			this.progressBar2.Name = "progressBar2";
			this.progressBar2.Size = new System.Drawing.Size(168, 23);
			this.progressBar2.Step = 1;
			this.progressBar2.TabIndex = 4;
			// 
			// FormMixto
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(634, 435);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label4,
																		  this.label3,
																		  this.textBox2,
																		  this.textBox1,
																		  this.progressBar2,
																		  this.label2,
																		  this.label1,
																		  this.progressBar1,
																		  this.statusBar1,
																		  this.groupBox1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Menu = this.mainMenu1;
			this.Name = "FormMixto";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Módulo Mixto Iniciación-Propagación";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Closing the form runs Dispose, which frees the buffers.
		/// </summary>
		private void menuItem10_Click(object sender, System.EventArgs e)
		{
			//Sale de la aplicacion
			this.Close();
		}

		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			formAbout f = new formAbout();
			f.ShowDialog();
		}
				
		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			//Abre nueva ventana modulo tensiones
			Form1 f = new Form1();
			f.ShowDialog();
		}

		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			//Abre nueva ventana modulo iniciacion
			FormCriterio f = new FormCriterio();
			f.ShowDialog();
		}

		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			//Abre nueva ventana modulo Propagación
			FormProp f = new FormProp();
			f.ShowDialog();
		}

		/// <summary>
		/// Resets and rebuilds the three criterion flags from the dialog, always leaving at least
		/// one selected. On cancel it sets `md` without clearing the other two flags. `crit` marks
		/// the choice as made for the next calculation.
		/// </summary>
		private void menuItem9_Click(object sender, System.EventArgs e)
		{
			//Selecciona los criterios a calcular
			bool cond = true;
			FormSelecCriterio selec = new FormSelecCriterio();
			if(selec.ShowDialog() == DialogResult.OK)
			{
				bool temp = false;
				// All flags are cleared first, so only boxes checked now count.
				md=false;swt=false;cross=false;
				if(selec.checkBox1.Checked == cond){md=true;temp=true;}
				if(selec.checkBox2.Checked == cond){swt=true;temp=true;}
				// `temp` tracks the first two boxes; if none of the three is checked, McDiarmid is
				// forced on.
				if(selec.checkBox3.Checked == cond){cross=true;}
				else if(!temp){md=true;MessageBox.Show("Debe seleccionar algun criterio para el cálculo.\nComo mínimo se autoselecciona el criterio de McDiarmid","Aviso");}
			}
			else
			{
				MessageBox.Show("Debe seleccionar algun criterio para el cálculo. Como mínimo se autoselecciona el criterio de McDiarmid","Aviso");
				md=true;
			}
			// Set even on cancel, so the Calcular buttons do not reopen the dialog.
			crit=true;
		}


		/// <summary>
		/// Same scheme for the five growth laws, with Paris as the forced fallback. `ley` records
		/// that a choice was made.
		/// </summary>
		private void menuItem14_Click(object sender, System.EventArgs e)
		{
			//Selecciona las leyes de crecimiento a calcular
			bool cond = true;
			FormSelecLeyes selec = new FormSelecLeyes();
			if(selec.ShowDialog() == DialogResult.OK)
			{
				bool temp = false;
				paris=false;um1=false;um2=false;fm1=false;fm2=false;
				if(selec.checkBox1.Checked == cond){paris=true;temp=true;}
				if(selec.checkBox2.Checked == cond){um1=true;temp=true;}
				if(selec.checkBox3.Checked == cond){um2=true;temp=true;}
				if(selec.checkBox4.Checked == cond){fm1=true;temp=true;}
				// `temp` covers the first four boxes, so the fallback triggers only when all five
				// are unchecked.
				if(selec.checkBox5.Checked == cond){fm2=true;}
				else if(!temp){paris=true;MessageBox.Show("Debe seleccionar alguna ley para el cálculo.\n\nComo mínimo se autoselecciona la ley de Paris","Aviso");}
			}
			else
			{
				MessageBox.Show("Debe seleccionar alguna ley para el cálculo.\n\nComo mínimo se autoselecciona la ley de Paris","Aviso");
				paris=true;
			}
			ley=true;

		}

		/// <summary>
		/// Chooses the initial-data file and parses it at once, enabling Calcular only if parsing
		/// succeeds.
		/// </summary>
		private void label3_Click(object sender, System.EventArgs e)
		{
			//Busqueda de archivos iniciales
			nFichero(textBox1);
			try
			{
				// After a cancelled dialog the box holds "---", so the open fails and the catch
				// disables the button.
				leeDatosIni(textBox1.Text);
				button1.Enabled = true;
			}
			catch(System.Exception exc1)
			{
				string mensaje = "Se ha producido un error en el proceso.\n\nConsulte el manual con el código\n";
				mensaje = mensaje + "FMl3c";
				mensaje = mensaje + "\n\n" + exc1.ToString();
				MessageBox.Show(mensaje,"Error Controlado");
				button1.Enabled = false;
			}
			
		}

		/// <summary>
		/// Enables the tests Calcular without opening the file; a bad or cancelled choice surfaces
		/// only when button2 runs.
		/// </summary>
		private void label4_Click(object sender, System.EventArgs e)
		{
			//Busqueda de archivos de datos de ensayos
			nFichero(textBox2);
			button2.Enabled = true;
		}

		/// <summary>
		/// Single calculation for one initial-data file with k = 0. The results go to the chosen
		/// directory, and the summary list is never used.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			//PARTE INICIACIÓN
			bool cond =true;
			// A true value here is overwritten in calculaResultados, which sets `cond_met` false
			// for k = 0, so the header is never modified on this path.
			cond_met=true;
			try
			{
				//checkeo
				if(crit==false) //si no ha pulsado en criterios se piden ahora
				{
					// Menus not visited since the last run are shown now, so every calculation has
					// an explicit or forced selection.
					menuItem9_Click(sender,e);
				}
				if(ley==false)
				{
					menuItem14_Click(sender,e);
				}
				//Se calcula
				//Obtenemos los datos ini
				leeDatosIni(textBox1.Text);
				path=textBox1.Text;

				//pedimos af
				try
				{
					// The values are converted from the dialog's unit with 0.001 (0.5 gives
					// 0.0005). If the dialog is cancelled, `af` and `w` keep their previous
					// values.
					FormDatos2 datos2 = new FormDatos2();
					if(datos2.ShowDialog() == DialogResult.OK)
					{
						af = Convert.ToDouble(datos2.textBox1.Text)*0.001;
						w = Convert.ToDouble(datos2.textBox2.Text)*0.001;
					}				
				}
				catch(System.Exception exc1)
				{
					string mensaje = "Se ha producido un error en el proceso.\n\nConsulte el manual con el código\n";
					mensaje = mensaje + "FMb1c";
					mensaje = mensaje + "\n\n" + exc1.ToString();
					MessageBox.Show(mensaje,"Error Controlado");
					textBox1.Text = "---";
					button1.Enabled = false;
					return;
				}

				// 795 matches the buffer size; no path may pass a larger count.
				int ne = 795;
				
				longGrieta(af, ne);
				pathwork = directorioTrabajo();
				// On cancel nothing is computed, yet the completion message below still appears.
				if(pathwork == "0")
				{
					MessageBox.Show("Nombre de directorio no válido","Error!!!");
				}
				else
				{
					this.Refresh();
					//Parte añadida para calcular con grieta no perpendicular
					if(cond_grieta==cond)
					{
						FormDatos3 cte = new FormDatos3();
						if(cte.ShowDialog() == DialogResult.OK)
						{
							alfa1 = Convert.ToDouble(cte.textBox1.Text);
							alfa2 = Convert.ToDouble(cte.textBox2.Text);
							// `zpaso` is scaled by 1e-6. A cancelled dialog leaves the previous
							// angle values in place.
							zpaso = Convert.ToDouble(cte.textBox3.Text)*0.000001;
						}
						else
						{
							MessageBox.Show("Se calcularácon grieta perpendicular","Aviso");
						}

					}
					this.Refresh();
					//Aqui calculamos todos los resultados
					calculaResultados(ne, 0);
				}
				MessageBox.Show("Cálculo finalizado","Aviso");
				textBox1.Text = "---";
				// Clearing both flags makes the next run ask for criteria and laws again.
				crit=false; ley=false;
			}
			catch(System.Exception exc1)
			{
				string mensaje = "Se ha producido un error en el proceso.\n\nConsulte el manual con el código\n";
				mensaje = mensaje + "FMb1c";
				mensaje = mensaje + "\n\n" + exc1.ToString();
				MessageBox.Show(mensaje,"Error Controlado");
				textBox1.Text = "---";
				button1.Enabled = false;
			}
			// The button is disabled in every outcome, so a new file must be chosen before another
			// run.
			button1.Enabled=false;
			return;
		}

		/// <summary>
		/// Batch calculation over the tests file: it reads the rows, chooses the output root, runs
		/// every test, then writes Resumen.txt there.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			bool cond= true;
			// Disabled immediately so the batch cannot be started twice; label4 re-enables it.
			button2.Enabled=false;
			cond_met = true;
			try
			{
				//checkeo
				if(crit==false) //si no ha pulsado en criterios se piden ahora
				{
					menuItem9_Click(sender,e);
				}
				if(ley==false)
				{
					menuItem14_Click(sender,e);
				}

				//Se calcula
				//Obtenemos los datos de los ensayos
				leeDatosEnsayos(textBox2.Text);
				// `pathwork` becomes the root under which each test's subfolder is created.
				pathwork = directorioTrabajo();
				if(pathwork == "0")
				{
					MessageBox.Show("Nombre de directorio no válido","Error!!!");
				}
				else
				{
					//Parte añadida para calcular con grieta no perpendicular
					if(cond_grieta==cond)
					{
						FormDatos3 cte = new FormDatos3();
						if(cte.ShowDialog() == DialogResult.OK)
						{
							alfa1 = Convert.ToDouble(cte.textBox1.Text);
							alfa2 = Convert.ToDouble(cte.textBox2.Text);
							zpaso = Convert.ToDouble(cte.textBox3.Text)*0.000001;
						}
						else
						{
							MessageBox.Show("Se calcularácon grieta perpendicular","Aviso");
						}

					}
					this.Refresh();
					//Aqui calculamos todos los ensayos y el resumen
					calculaEnsayos();
					// Runs even if calculaEnsayos stopped early, so the partial results are still
					// saved.
					escribeResumen();
				}
				MessageBox.Show("Cálculo finalizado!!!","Mensaje");
				progressBar1.Value=0;
				crit=false; ley=false;
			}
			catch(System.Exception exc1)
			{
				string mensaje = "Se ha producido un error en el proceso.\n\nConsulte el manual con el código\n";
				mensaje = mensaje + "FMl4c";
				mensaje = mensaje + "\n\n" + exc1.ToString();
				MessageBox.Show(mensaje,"Error Controlado");
			}

			// Reset in every outcome, matching the disabled button.
			textBox2.Text = "---";

			return;
		}

		/// <summary>
		/// Toggles the menu check and `cond_grieta` together, so the check mark always shows
		/// whether the angle dialog will appear.
		/// </summary>
		private void menuItem12_Click(object sender, System.EventArgs e)
		{
			bool cond= true;
			if(menuItem12.Checked == cond)
			{
				menuItem12.Checked = false;
				cond_grieta = false;
			}
			else
			{
				menuItem12.Checked = true;
				cond_grieta = true;
			}
		}
		

	}
}
