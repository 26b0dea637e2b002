/*
 * Unit tests for the criteria, the growth laws and the crack geometry. Each test sets public
 * fields directly, runs the calculation and compares the result against a closed-form value.
 */
using System;
using System.Windows.Forms;
using Xunit;

// Reglas de los criterios, las leyes de propagación y la geometría de la grieta.
public class PruebasCalculo
{
	[Fact]
	public void SmithWatsonTopperConTraccionSimple()
	{
		SmithWatsonTopper s = new SmithWatsonTopper();
		s.E = 200e9; s.nu = 0.3;
		s.sx1 = 200e6; s.sx = 200e6;
		s.alpha = 0;
		s.aplicacriterio();
		// For uniaxial 200 MPa at alpha 0, the strain is 200e6/200e9 = 1e-3, so the expected SWT
		// value is 200e6 × 1e-3 / 2 = 1e5.
		Assert.Equal(200e6 * (200e6 / 200e9) / 2, s.swt, 3);
		s.alpha = 90;
		s.aplicacriterio();
		Assert.Equal(0.0, s.swt, 3);
	}

	[Fact]
	public void TensionesSobreElPlano()
	{
		double c = Math.Cos(Math.PI / 6), sn = Math.Sin(Math.PI / 6);
		McDiarmid m = new McDiarmid();
		m.sx = 100; m.sy = 50; m.sz = 20; m.txy = 10; m.tyz = 5; m.txz = 30; m.alpha = 30;
		m.aplicacriterio();
		m.calculaTensionN();
		// These are the expected shear and normal stresses on a plane rotated 30 degrees in x-z.
		// Neither depends on sy, txy or tyz.
		double tau = (100 - 20) * sn * c + 30 * (c * c - sn * sn);
		Assert.Equal(tau, m.tau, 9);
		Assert.Equal(100 * c * c + 20 * sn * sn - 2 * 30 * sn * c, m.sn, 9);
		FatemiSocie fs = new FatemiSocie();
		fs.sx = 100; fs.sy = 50; fs.sz = 20; fs.txy = 10; fs.tyz = 5; fs.txz = 30; fs.alpha = 30;
		fs.aplicacriterio();
		Assert.Equal(tau, fs.tau, 9);
	}

	static double[] Profundidades()
	{
		double[] a = new double[50];
		// Fifty depths run from 1e-4 to 1e-4 + 49e-5 = 5.9e-4 in steps of 1e-5.
		for (int i = 0; i < a.Length; i++) a[i] = 1e-4 + i * 1e-5;
		return a;
	}

	[Fact]
	public unsafe void ParisConFactorConstante()
	{
		Paris p = new Paris(PruebasFormMixto.Ejemplo("datos.txt"));
		double[] a = Profundidades();
		double[] k = new double[a.Length];
		for (int i = 0; i < k.Length; i++) k[i] = 10;
		ProgressBar pb = new ProgressBar();
		pb.Maximum = 10;
		pb.Step = 1;
		fixed (double* pa = a, pk = k)
		{
			double vida = p.calculaVida(pa, pk, 5, pb, a.Length);
			// With constant ΔK = 10, the expected life from index 5 is (a[49] − a[5]) / (c·10^n),
			// which is 4.4e-4 over a constant rate.
			Assert.Equal((a[a.Length - 1] - a[5]) / (p.c * Math.Pow(10, p.n)), vida, 0);
		}
		Assert.Equal(1, pb.Value);
	}

	[Fact]
	public unsafe void KitagawaTakahashiConUmbral()
	{
		KitaTaka kt = new KitaTaka(PruebasFormMixto.Ejemplo("datos.txt"));
		Paris p = new Paris(PruebasFormMixto.Ejemplo("datos.txt"));
		double[] a = Profundidades();
		double[] bajo = new double[a.Length];
		double[] alto = new double[a.Length];
		for (int i = 0; i < a.Length; i++) { bajo[i] = 0.5 * kt.dkth; alto[i] = 5 * kt.dkth; }
		fixed (double* pa = a, pb = bajo, pc = alto)
		{
			// Below dkth the expected life is infinite. Above it, the life must be finite and
			// longer than plain Paris.
			Assert.Equal(double.PositiveInfinity, kt.calculaVida(pa, pb, 0, new ProgressBar(), a.Length));
			double vida = kt.calculaVida(pa, pc, 0, new ProgressBar(), a.Length);
			Assert.True(vida > p.calculaVida(pa, pc, 0, new ProgressBar(), a.Length));
			Assert.False(double.IsInfinity(vida));
		}
	}

	[Fact]
	public void GrietaNoPerpendicular()
	{
		Paris p = new Paris(PruebasFormMixto.Ejemplo("datos.txt"));
		p.set_grieta(60, 30, 1e-4);
		double t1 = Math.Tan(Math.PI / 3), t2 = Math.Tan(Math.PI / 6);
		// The crack is kinked at depth 1e-4, first at 60 and then at 30 degrees. Just past the
		// kink the first segment's value holds, and deeper points add a 1e-4/tan 30 term.
		Assert.Equal(0.5e-4 / t1, p.FConv2(0.5e-4), 10);
		Assert.Equal(1e-4 / t1, p.FConv2(1e-4 + 1e-12), 10);
		Assert.Equal(1e-4 / t1 + 1e-4 / t2, p.FConv2(2e-4), 10);
	}
}
