/*
 * Computes a fatigue index from two stress states of six components each: half the absolute
 * component differences form an amplitude, whose deviatoric size is added to the larger of the two
 * stress traces scaled by a factor built from t and b. Callers set the twelve components plus t
 * and b, then call aplicacriterio and read cross.
 */
using System;
using System.CodeDom.Compiler;
using System.Resources;
using System.Runtime.CompilerServices;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Data.SqlTypes;


public class Crossland
{
    public double sx1;
    public double sy1;
    public double sz1;
    public double txy1;
    public double tyz1;
    public double txz1;
	
	
    public double sx2;
    public double sy2;
    public double sz2;
    public double txy2;
    public double tyz2;
    public double txz2;

    public double sx_max;
    public double sy_max;
    public double sz_max;
	
    public double t;
    public double b;
    public double cross;

	public Crossland()
	{
		#region Constructor Logic
		#endregion
	}

    public void aplicacriterio()
    {

        this.calculaparametro();

    }

    public void calculaparametro()
    {
        double Sanotacion, numerador1, numerador2, numerador3, numtaot, numt, Sm;
        double td1, td2, td3, td4, td5, td6;
        // Example: sx1=100, sx2=-100, all else zero, t=b=1 gives td1=100, a square-root term of
        // sqrt(20000/6)≈57.74, numt=100 and Sm≈1.268·100/3≈42.27, so cross≈100.
        td1 = Math.Abs(sx1 - sx2) / 2;
        td2 = Math.Abs(sy1 - sy2) / 2;
        td3 = Math.Abs(sz1 - sz2) / 2;
        td4 = Math.Abs(txy1 - txy2) / 2;
        td5 = Math.Abs(tyz1 - tyz2) / 2;
        td6 = Math.Abs(txz1 - txz2) / 2;
        this.calculaTensionMax();
		
        numerador1 = td2 - td3;
        numerador2 = td1 - td2;
        numerador3 = td3 - td1;
        numtaot = Math.Sqrt(((numerador1 * numerador1) + (numerador2 * numerador2) + (numerador3 * numerador3))/6 + ((td4*td4) + (td5*td5) + (td6*td6)));
        numt=Math.Max((sz1+sy1+sx1),(sz2+sy2+sx2));
        // A zero b makes this ratio infinite or NaN.
        Sanotacion = (t/b)*3-Math.Sqrt(3);
        Sm = (Sanotacion)*numt/3;
        numtaot = Sm + numtaot;
        cross = numtaot;


    }

    public void calculaTensionMax()
    {
        sx_max = Math.Max(sx1, sx2);
        sy_max = Math.Max(sy1, sy2);
        sz_max = Math.Max(sz1, sz2);
    }

    public void __dtor()
    {
        GC.SuppressFinalize(this);
    }
}
