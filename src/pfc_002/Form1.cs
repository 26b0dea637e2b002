/*
 * Reads a text data file, evaluates stresses at a row of points through a Tensiones object, and
 * writes them to a tab-separated results file. Clicking the label picks the data file and enables
 * button1. button1 then asks for an output path and calls calculaTensiones. That method fills the
 * Tensiones fields from fixed entries of the file, then loops, writing per point the difference
 * between two stress states until tens.xa passes xmax.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace pfc_002
{
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button button1;
		private System.ComponentModel.Container components = null;

		public Form1()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Each line keeps only the text after its first ':'. A line with no ':' is kept whole,
		/// because IndexOf returns -1 and the substring then starts at 0. Entries 0 and 8 of datos
		/// are read but never parsed, so every value must sit at the fixed position read below.
		/// </summary>
		public void calculaTensiones(string nfichero, string nresultados)
		{
			//Lectura de los datos iniciales: el valor es el texto tras el primer ':'
			string texto;
			System.IO.FileStream fs = new System.IO.FileStream(nfichero, System.IO.FileMode.Open);
			System.IO.StreamReader sr = new System.IO.StreamReader(fs);
			ArrayList datos = new ArrayList();
			texto = sr.ReadLine();
			while(texto!=null)
			{
				datos.Add(texto.Substring(texto.IndexOf(":")+1));
				texto = sr.ReadLine();
			}
			sr.Close();
			fs.Close();

			Tensiones tens = new Tensiones();
			tens.R = double.Parse(datos[1].ToString());
			tens.E = double.Parse(datos[2].ToString());
			tens.nu = double.Parse(datos[3].ToString());
			tens.mu = double.Parse(datos[4].ToString());
			tens.P = double.Parse(datos[5].ToString());
			tens.Q = double.Parse(datos[6].ToString());
			tens.sa = double.Parse(datos[7].ToString());
			//Xmin, Xmax, Y, Z y Precision en múltiplos del radio de contacto a
			double xmin = double.Parse(datos[9].ToString());
			double xmax = double.Parse(datos[10].ToString());
			double y = double.Parse(datos[11].ToString());
			double z = double.Parse(datos[12].ToString());
			double precision = double.Parse(datos[13].ToString());
			tens.calculaRadio();
			tens.xa = xmin;
			tens.ya = y;
			tens.za = z;
			tens.precision = precision;

			//Escritura de resultados
			System.IO.FileStream fs2 = new System.IO.FileStream(nresultados, System.IO.FileMode.Create);
			System.IO.StreamWriter sw = new System.IO.StreamWriter(fs2);
			tens.calculaP0yQ0();
			sw.WriteLine("p0[Pa]\t" + tens.ca + "\tq0[Pa]\t" + tens.ca2);
			sw.WriteLine("x/a\tsx[Pa]\tsy[Pa]\tsz[Pa]\ttxy[Pa]\ttyz[Pa]\ttxz[Pa]");
			double sx, sy, sz, txy, tyz, txz;
			// The loop ends only once tens.xa exceeds xmax, and this method never writes xa again
			// after setting it to xmin, so the calls on tens must move it forward. With xmin
			// greater than xmax, only the two header lines are written.
			while(tens.xa <= xmax)
			{
				tens.calculaTensiones3();
				// The values from calculaTensiones3 are copied out because the next call's results
				// are read from the same fields of tens.
				sx = tens.sx; sy = tens.sy; sz = tens.sz;
				txy = tens.txy; tyz = tens.tyz; txz = tens.txz;
				tens.calculaTensiones4();
				// Each component is the first state minus the second, and only sx also adds sa:
				// for example, 100 - 40 + 10 = 70 with sa = 10.
				sx = sx - tens.sx + tens.sa;
				sy = sy - tens.sy;
				sz = sz - tens.sz;
				txy = txy - tens.txy;
				tyz = tyz - tens.tyz;
				txz = txz - tens.txz;
				sw.WriteLine(tens.xa + "\t" + sx + "\t" + sy + "\t" + sz + "\t" + txy + "\t" + tyz + "\t" + txz);
				tens.calculaX();
			}
			sw.Close();
			fs2.Close();
		}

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

		#region Código generado por el Diseñador de Windows Forms
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label1.Location = new System.Drawing.Point(24, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(176, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Fichero de Datos Iniciales:";
			this.label1.Click += new System.EventHandler(this.label1_Click);
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(48, 56);
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(528, 20);
			this.textBox1.TabIndex = 1;
			this.textBox1.Text = "---";
			// 
			// button1
			// 
			this.button1.Enabled = false;
			this.button1.Location = new System.Drawing.Point(224, 96);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(176, 32);
			this.button1.TabIndex = 2;
			this.button1.Text = "Calcula&r";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 152);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button1,
																		  this.textBox1,
																		  this.label1});
			this.Name = "Form1";
			this.Text = "Módulo de tensiones";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The label acts as the file picker (hand cursor). Cancelling shows '---' but leaves
		/// button1 as it was.
		/// </summary>
		private void label1_Click(object sender, System.EventArgs e)
		{
			//carga fichero txt a partir de dialogo
			OpenFileDialog open = new OpenFileDialog();
			open.Filter = "Fichero txt (*.txt)|*.txt|Cualquier extensión (*.*)|*.*";
			open.FilterIndex = 1;
			open.RestoreDirectory = true;
			if(open.ShowDialog() == DialogResult.OK)
			{
				textBox1.Text = open.FileName.ToString();
				button1.Enabled = true;
			}
			else
				textBox1.Text = "---";
		}

		/// <summary>
		/// Any exception from the dialog or the calculation is shown with the code F1b1c and the
		/// full exception text. The output is tab-separated text whatever extension is chosen.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			try
			{
				SaveFileDialog save = new SaveFileDialog();
				save.Filter = "Fichero xls (*.xls)|*.xls|Fichero txt (*.txt)|*.txt|Cualquier extensión (*.*)|*.*";
				save.FilterIndex = 1;
				save.Title = "Guardar resultados como";
				save.RestoreDirectory = true;
				if(save.ShowDialog() == DialogResult.OK)
				{
					calculaTensiones(textBox1.Text, save.FileName.ToString());
					MessageBox.Show("Cálculo finalizado","Aviso");
				}
			}
			catch(System.Exception exc1)
			{
				string mensaje = "Se ha producido un error en el proceso.\n\nConsulte el manual con el código\n";
				mensaje = mensaje + "F1b1c";
				mensaje = mensaje + "\n\n" + exc1.ToString();
				MessageBox.Show(mensaje,"Error Controlado");
			}
		}
	}
}
