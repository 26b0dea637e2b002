/*
 * Tests for the stress, initiation and propagation modules, each run on the sample data, plus a
 * check that the splash form ends its own message loop in time.
 */
using System;
using System.IO;
using System.Windows.Forms;
using pfc_002;
using Xunit;

// Módulos de tensiones, iniciación y propagación, y la ventana de presentación.
[Collection("Ventanas")]
public class PruebasModulos
{
	[Fact]
	public void ModuloDeTensiones()
	{
		string res = Path.Combine(PruebasFormMixto.Directorio(), "tensiones.xls");
		new Form1().calculaTensiones(PruebasFormMixto.Ejemplo("datos.txt"), res);
		string[] lineas = File.ReadAllLines(res);
		double p0 = double.Parse(lineas[0].Split('\t')[1]);
		// Data rows start at index 2 with x = -2.0, and row 22 must be x = 0, consistent with a
		// 0.1 step. There, column 3 must equal -p0 taken from the first line.
		Assert.Equal(-2.0, double.Parse(lineas[2].Split('\t')[0]), 9);
		Assert.InRange(double.Parse(lineas[lineas.Length - 1].Split('\t')[0]), 1.85, 2.0);
		string[] centro = lineas[2 + 20].Split('\t');
		Assert.Equal(0.0, double.Parse(centro[0]), 9);
		Assert.Equal(-p0, double.Parse(centro[3]), 0);

		// Sin carga tangencial queda el campo de la carga normal
		string[] datos = File.ReadAllLines(PruebasFormMixto.Ejemplo("datos.txt"));
		// The seventh line of the sample data is replaced with a zero tangential load Q.
		datos[6] = "Q(N):0";
		string fichero = Path.Combine(PruebasFormMixto.Directorio(), "datos.txt");
		File.WriteAllLines(fichero, datos);
		new Form1().calculaTensiones(fichero, res);
		lineas = File.ReadAllLines(res);
		Assert.Equal(-p0, double.Parse(lineas[2 + 20].Split('\t')[3]), 0);
		Assert.DoesNotContain("NaN", File.ReadAllText(res));
	}

	[Fact]
	public void ModuloDeIniciacion()
	{
		string res = Path.Combine(PruebasFormMixto.Directorio(), "iniciacion.xls");
		new FormCriterio().calculaIniciacion(PruebasFormMixto.Ejemplo("datos.txt"), res);
		string[] lineas = File.ReadAllLines(res);
		// The file must hold 796 lines, and columns 1 to 3 of every data row must be positive.
		Assert.Equal(796, lineas.Length);
		for (int i = 1; i < lineas.Length; i++)
		{
			string[] fila = lineas[i].Split('\t');
			for (int j = 1; j <= 3; j++)
				Assert.True(double.Parse(fila[j]) > 0, lineas[i]);
		}
	}

	[Fact]
	public void ModuloDePropagacion()
	{
		FormProp f = new FormProp();
		f.calculaPropagacion(PruebasFormMixto.Ejemplo("datos.txt"), 0.01);
		Assert.True(f.ki_max_k[100] > f.ki_max_k[10]);
		Assert.True(f.ki_max_k[10] > f.ki_max_k[1]);
		// The range dki must equal max minus min at the same index.
		Assert.Equal(f.ki_max_k[50] - f.ki_min_k[50], f.dki_k[50], 9);
	}

	[Fact]
	public void PresentacionSeCierraSola()
	{
		DateTime inicio = DateTime.Now;
		// Application.Run returns only once the form closes, so the elapsed time bounds how long
		// the form stays open.
		Application.Run(new FormImagen01());
		Assert.True((DateTime.Now - inicio).TotalSeconds < 10);
	}
}
