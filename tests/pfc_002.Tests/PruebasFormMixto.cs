/*
 * Integration tests for FormMixto that call its calculations directly and check the files written
 * into a fresh temporary directory. The last test goes through button1_Click, using a timer to
 * answer the modal dialogs it opens.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using pfc_002;
using Xunit;

// Módulo mixto: cálculo de un fichero de datos y de un fichero de ensayos, como button1 y button2.
// Las clases con ventanas van en la misma colección para que sus bucles de mensajes no se crucen.
[Collection("Ventanas")]
public class PruebasFormMixto
{
	/// <summary>
	/// Sample inputs are looked up in an ejemplo folder beside the test assembly.
	/// </summary>
	public static string Ejemplo(string nombre)
	{
		return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ejemplo", nombre);
	}

	public static string Directorio()
	{
		// A random name gives each test its own empty output directory.
		string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(dir);
		return dir;
	}

	[Fact]
	public void FicheroDeDatosConTodosLosCriteriosYLeyes()
	{
		string dir = Directorio();
		FormMixto f = new FormMixto();
		f.leeDatosIni(Ejemplo("datos.txt"));
		f.path = Ejemplo("datos.txt");
		f.af = 0.001; f.w = 0.01;
		f.longGrieta(f.af, 795);
		f.pathwork = dir + @"\";
		f.md = f.swt = f.cross = true;
		f.paris = f.um1 = f.um2 = f.fm1 = f.fm2 = true;
		f.calculaResultados(795, 0);
		foreach (string ck in new string[] { "McD-", "SWT-", "Cross-" })
		{
			foreach (string lk in new string[] { "PS", "UM1", "UM2", "FM1", "FM2" })
			{
				string[] lineas = File.ReadAllLines(Path.Combine(dir, ck + lk + ".xls"));
				// Each of the 15 criterion-law files must hold 796 lines, one more than the 795
				// passed in. Column 7 of the first data row must be a finite positive life.
				Assert.Equal(796, lineas.Length);
				double ntmin = double.Parse(lineas[1].Split('\t')[7]);
				Assert.True(ntmin > 0 && !double.IsInfinity(ntmin), ck + lk + ": " + lineas[1]);
			}
		}
	}

	[Fact]
	public void FicheroDeEnsayosYResumen()
	{
		string dir = Directorio();
		FormMixto f = new FormMixto();
		f.leeDatosEnsayos(Ejemplo("ensayos.txt"));
		f.pathwork = dir + @"\";
		f.md = true; f.swt = true; f.cross = false;
		f.paris = true; f.um1 = true; f.um2 = f.fm1 = f.fm2 = false;
		f.calculaEnsayos();
		f.escribeResumen();
		Assert.True(File.Exists(Path.Combine(dir, "E1", "E1.txt")));
		Assert.True(File.Exists(Path.Combine(dir, "E2", "SWT-UM1.xls")));
		string[] resumen = File.ReadAllLines(Path.Combine(dir, "Resumen.txt"));
		Assert.Equal(3, resumen.Length);
		string[] cabecera = resumen[0].TrimEnd('\t').Split('\t');
		// Two criteria times two laws give 4 groups of 3 columns after 7 leading ones, 19 in all.
		// Index 7 + 3·3 + 1 = 17 is the second column of the SWT-UM1 group.
		Assert.Equal(7 + 4 * 3, cabecera.Length);
		Assert.Equal("SWT-UM1:Ni(%)", cabecera[7 + 3 * 3 + 1]);
		for (int i = 1; i < 3; i++)
		{
			string[] fila = resumen[i].TrimEnd('\t').Split('\t');
			Assert.Equal(cabecera.Length, fila.Length);
			// Index 8 is the same Ni(%) column for the first group, and it must lie in (0, 100].
			double ni = double.Parse(fila[8]);
			Assert.True(ni > 0 && ni <= 100, resumen[i]);
		}
	}

	[Fact]
	public void LongitudNoNumericaDetieneElCalculo()
	{
		FormMixto f = new FormMixto();
		f.crit = f.ley = true;
		BindingFlags privado = BindingFlags.NonPublic | BindingFlags.Instance;
		((TextBox)typeof(FormMixto).GetField("textBox1", privado).GetValue(f)).Text = Ejemplo("datos.txt");
		// Escribe una longitud no numérica en FormDatos2 y cierra los demás cuadros
		Timer reloj = new Timer();
		reloj.Interval = 200;
		// The timer ticks on the UI thread while button1_Click waits in modal dialogs. OpenForms
		// is copied first because closing forms changes that collection.
		reloj.Tick += delegate
		{
			Form[] abiertos = new Form[Application.OpenForms.Count];
			((System.Collections.ICollection)Application.OpenForms).CopyTo(abiertos, 0);
			foreach (Form v in abiertos)
			{
				FormDatos2 datos2 = v as FormDatos2;
				if (datos2 != null) { datos2.textBox1.Text = "abc"; datos2.DialogResult = DialogResult.OK; }
				else if (v != f) v.Close();
			}
		};
		reloj.Start();
		typeof(FormMixto).GetMethod("button1_Click", privado).Invoke(f, new object[] { null, EventArgs.Empty });
		reloj.Stop();
		// pathwork still being null shows the calculation stopped after the non-numeric length.
		Assert.Null(f.pathwork);
	}
}
