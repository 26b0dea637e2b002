/*
 * Resolves a stress tensor onto a plane rotated by alpha degrees about the y axis, giving the
 * shear stress tau along that plane. aplicacriterio runs after the six components and alpha are
 * set: it builds the unit normal and tangent, forms the traction vector in vt, then projects it on
 * the tangent.
 */
using System;
using System.CodeDom.Compiler;
using System.Resources;
using System.Runtime.CompilerServices;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Data.SqlTypes;

public partial class FatemiSocie
{
    public double sx;
	public double sy;
	public double sz;
	public double txy;
	public double tyz;
	public double txz;

    public VectorTension vt;

	public double tau;
	public double ganma;
	public double sn;
    public double alpha;
	public double nx;
	public double ny;
	public double nz;

	public double tx;
	public double ty;
	public double tz;

	public double fs;
	

	public FatemiSocie()
	{
		#region Constructor Logic
		#endregion
	}

    public void vectorNormal(double alfa)
    {
        // Normal and tangent are orthogonal unit vectors in the x–z plane; alpha=0 gives n=(1,0,0)
        // and t=(0,0,1), so tau equals txz.
        double alfarad = alfa * (Math.PI/180);
        nx = Math.Cos(alfarad);
        ny = 0.00;
        nz = -Math.Sin(alfarad);
    }

    public void vectorTangente(double alfa)
    {
        double alfarad = alfa * (Math.PI/180);
        tx = Math.Sin(alfarad);
        ty = 0.00;
        tz = Math.Cos(alfarad);
    }

    public void aplicacriterio()
    {
        this.vectorNormal(alpha);
        this.vectorTangente(alpha);
   
        this.calculaVectorT();
        this.calculaTensionT();
    }

    // Vector tensión sobre el plano, vt = σ·n.
    public void calculaVectorT()
    {
        vt.x = sx * nx + txy * ny + txz * nz;
        vt.y = txy * nx + sy * ny + tyz * nz;
        vt.z = txz * nx + tyz * ny + sz * nz;
    }

    public void calculaTensionT()
    {
        // Reads vt, so calculaVectorT must run first, after both direction vectors.
        tau = vt.x * tx + vt.y * ty + vt.z * tz;
    }

    public void __dtor()
    {
        GC.SuppressFinalize(this);
    }
}
