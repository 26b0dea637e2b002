/*
 * Resolves a stress tensor onto a plane whose normal lies in the x–z plane at angle alpha, in
 * degrees. aplicacriterio builds the unit normal and the in-plane tangent, forms the traction vt =
 * σ·n and projects it on the tangent to get tau. The six stress fields must be set before it runs.
 */
using System;

public partial class McDiarmid
{
    public double sx;
    public double sy;
    public double sz;
    public double txy;
    public double tyz;
    public double txz;
    public VectorTension vt;
    public double tau;
    public double sn;
    public double alpha;
    public double nx;
    public double ny;
    public double nz;
    public double tx;
    public double ty;
    public double tz;
    public double mcd;
    public void vectorNormal(double alfa)
    {
        // Converts degrees to radians (π/180). alpha 0 gives n = (1, 0, 0) and t = (0, 0, 1), and
        // n·t = 0 for any angle.
        double alfa2 = alfa * 0.017453292519943295;
        nx = Math.Cos (alfa2);
        ny = 0.0;
        nz = -Math.Sin (alfa2);
    }
    public void vectorTangente(double alfa)
    {
        double alfa2 = alfa * 0.017453292519943295;
        tx = Math.Sin (alfa2);
        ty = 0.0;
        tz = Math.Cos (alfa2);
    }
    public void aplicacriterio()
    {
        vectorNormal (alpha);
        vectorTangente (alpha);
        calculaVectorT ();
        // sn is not computed here; it comes only from calculaTensionN, which needs vt from
        // calculaVectorT first.
        calculaTensionT ();
    }
    /// <summary>
    /// Traction on the plane, vt = σ·n.
    /// </summary>
    public void calculaVectorT()
    {
        vt.x = sx * nx + txy * ny + txz * nz;
        vt.y = txy * nx + sy * ny + tyz * nz;
        vt.z = txz * nx + tyz * ny + sz * nz;
    }
    public void calculaTensionT()
    {
        tau = vt.x * tx + vt.y * ty + vt.z * tz;
    }
    public void calculaTensionN()
    {
        sn = vt.x * nx + vt.y * ny + vt.z * nz;
    }
}
