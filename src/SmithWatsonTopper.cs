using System;

public class SmithWatsonTopper
{
    // Constantes elásticas
    public double E;
    public double nu;
    // Estado de tensiones 1
    public double sx1;
    public double sy1;
    public double sz1;
    public double txy1;
    public double tyz1;
    public double txz1;
    // Estado de tensiones 2
    public double sx2;
    public double sy2;
    public double sz2;
    public double txy2;
    public double tyz2;
    public double txz2;
    // Rango: estado 1 menos estado 2
    public double sx;
    public double sy;
    public double sz;
    public double txy;
    public double tyz;
    public double txz;
    // Ángulo del plano (grados)
    public double alpha;
    public double swt;

	public SmithWatsonTopper()
	{
		#region Constructor Logic
		#endregion
	}

    public void aplicacriterio()
    {
        // Normal al plano n = (cos alpha, 0, -sin alpha), como McDiarmid.vectorNormal.
        double alfarad = alpha * (Math.PI/180);
        double nx = Math.Cos(alfarad);
        double nz = -Math.Sin(alfarad);
        // Tensión normal sobre el plano en cada estado y su rango.
        double sn1 = nx * nx * sx1 + nz * nz * sz1 + 2 * nx * nz * txz1;
        double sn2 = nx * nx * sx2 + nz * nz * sz2 + 2 * nx * nz * txz2;
        double dsn = nx * nx * sx + nz * nz * sz + 2 * nx * nz * txz;
        // Rango de deformación normal al plano.
        double den = ((1 + nu) * dsn - nu * (sx + sy + sz)) / E;
        swt = Math.Max(sn1, sn2) * den / 2;
    }
}
