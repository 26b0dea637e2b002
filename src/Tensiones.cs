/*
 * Evaluates the stress tensor at a point under a circular contact, using closed-form expressions
 * for a normal pressure field and for a tangential traction field. calculaRadio must run first,
 * because it sets the contact radius a, the inner radius c and its offset exc, which every stress
 * method reads. calculaTensiones1 gives the normal-load field plus the uniform stress sa on sx.
 * calculaTensiones2 gives the tangential field and calculaTensiones3 the sum of the two.
 * calculaTensiones4 gives the tangential field over radius c, shifted to x = exc. Each stress
 * method overwrites the shared components sx to txz, and calculaX, calculaY and calculaZ step the
 * query point between calls.
 */
using System;

public class Tensiones
{
    /// <summary>
    /// These are the inputs read by calculaRadio: sphere radius R, E and nu, friction coefficient
    /// mu, normal load P and tangential load Q. The sign of Q also fixes the sign of every
    /// tangential stress.
    /// </summary>
    public double R;
    public i s;
    public double E;
    public double nu;
    public double mu;
    public double P;
    public double Q;
    /// <summary>
    /// This is a uniform stress along x. calculaTensiones1 adds it to sx at the end, and
    /// calculaRadio uses it to place the inner zone; calculaTensiones2, 3 and 4 never include it.
    /// </summary>
    public double sa;
    /// <summary>
    /// These are query coordinates as multiples of the contact radius. Every stress method
    /// multiplies them by a, and calculaTensiones4 also subtracts exc from x, so a must be set
    /// before they are read.
    /// </summary>
    public double xa;
    public double ya;
    public double za;
    public double xc;
    public double yc;
    public double zc;
    /// <summary>
    /// This is the peak normal pressure 3P/(2πa²). calculaTensiones1 and 3 write it as a·P0, and
    /// calculaP0yQ0 writes it directly.
    /// </summary>
    public double ca;
    /// <summary>
    /// This is the tangential amplitude that calculaTensiones4 reads as ca2/c. It is left by
    /// calculaTensiones2, calculaTensiones3 or calculaP0yQ0, whichever ran last.
    /// </summary>
    public double ca2;
    public int n;
    public int m;
    /// <summary>
    /// This is the step that calculaX, calculaY and calculaZ add to xa, ya or za, each step being
    /// counted in n.
    /// </summary>
    public double precision;
    public double exc;
    public double sx;
    public double sy;
    public double sz;
    public double txy;
    public double tyz;
    public double txz;
    /// <summary>
    /// Both are set by calculaRadio. c equals a when Q is 0 and shrinks to 0 as |Q| reaches mu·P.
    /// </summary>
    public double a;
    public double c;
    public void calculaRadio()
    {
        // Half-width of the contact, recomputed from load and elastic constants; depends on R, P,
        // E and nu being set first. 2.3561944901923448 is 3*pi/4, so the base is
        // 3*(1-nu^2)*R*P/E (with the 2 cancelling), raised to one third.
        a = Math.Pow((((1 - nu * nu) * 2) / (E * Math.PI)) * R * P * 2.3561944901923448, 0.33333333);
        // e is the part of the friction limit mu·P that Q leaves unused. Q = 0 gives e = 1 and c =
        // a, and Q = 0.5·mu·P gives e = 0.5 and c ≈ 0.794a. |Q| = mu·P gives c = 0. |Q| > mu·P
        // makes e negative, so Math.Pow returns NaN for c, and a zero mu or P divides by zero.
        double e = 1 - Math.Abs (Q / (mu * P));
        c = a * Math.Pow (e, 0.33333333);
        // This is the peak pressure 3P/(2πa²). calculaTensiones1 and 3 divide by a³ instead and
        // multiply back by a, so they store the same value in ca.
        double P0 = P * 3 / (a * a * 6.2831853071795862);
        // Offset of the stick zone along x, taken from sa with the sign of Q: a compressive sa
        // shifts it the other way, and reversing both Q and sa keeps it. It is zero when sa is 0.
        exc = Math.Sign(Q) * sa * (1 / ((4 - nu * 3) * (nu + 1))) * a * -4 / (mu * P0 * Math.PI);
    }
    public void calculaTensiones1()
    {
        double k = a * xa;
        double l = ya * a;
        double l2 = za * a;
        // Points within 1e-6 of an axis, in units of a, are snapped onto it. The exact-zero tests
        // below then pick the axis or surface branch instead of dividing by a near-zero radius.
        if (Math.Abs (xa) <= 1E-06) {
            k = 0.0;
        }
        if (Math.Abs (ya) <= 1E-06) {
            l = 0.0;
        }
        double l3 = l * l;
        double l4 = k * k;
        // l5 is the distance r from the z axis and l2 the depth z, both in length units. l8 = z² +
        // r² − a² changes sign where z² + r² = a².
        double l5 = Math.Pow(l4 + l3, 0.5);
        double l6 = l5 * l5;
        double l7 = l2 * l2;
        double l8 = l7 + l6 - a * a;
        double l9 = Math.Sqrt(a * a * l2 * l2 * 4 + l8 * l8);
        // gamma1 and gamma2 satisfy gamma1² − gamma2² = l8 and gamma1·gamma2 = a·|z|. On the
        // surface inside the contact this gives gamma1 = 0 and gamma2 = √(a² − r²), and outside it
        // gives gamma2 = 0.
        double gamma1 = Math.Sqrt((l9 + l8) * 0.5);
        double gamma2 = Math.Sqrt((l9 - l8) * 0.5);
        double P0 = P * 3 / (a * a * a * 6.2831853071795862);
        ca = a * P0;
        double theta2 = Math.Atan (a / gamma1);
        double l12 = gamma1 * gamma1 - gamma2 * gamma2 + gamma1 * l2 - a * gamma2;
        double lz = a * gamma1 + (gamma1 * 2 + l2) * gamma2;
        // On the z axis the radial terms would divide by r², so a separate form is used. At the
        // surface centre Atan(+∞)·0 is 0, and with nu = 0.3 this gives sx = sy = −0.8·ca and sz =
        // −ca.
        if (l5 == 0.0) {
            sx = ((Math.Atan (a / l2) * l2 - a) * (nu + 1) + a * a * a / ((a * a + l7) * 2)) * P0;
            sy = sx;
            sz = -(a * a * a / (a * a + l7)) * P0;
            txy = 0.0;
            tyz = 0.0;
            txz = 0.0;
        } else {
            if (l2 == 0.0) {
                // On the surface inside the contact, sz = −gamma2·P0 = −√(a² − r²)·P0. For r =
                // 0.6a this is −0.8·ca, and it falls to 0 at the edge r = a.
                if (l5 <= a) {
                    double l13 = 1 / l6;
                    sx = (((Math.Pow (a * a - l6, 1.5) - a * a * a) * (1 - nu * 2) * 0.33333333333333331 * ((l3 - l4) / l6) - Math.Sqrt (a * a - l6) * (nu * l3 * 2 + l4)) * l13) * P0;
                    sy = (((Math.Pow (a * a - l6, 1.5) - a * a * a) * (1 - nu * 2) * 0.33333333333333331 * ((l4 - l3) / l6) - Math.Sqrt (a * a - l6) * (nu * l4 * 2 + l3)) * l13) * P0;
                    sz = -gamma2 * P0;
                    txy = ((Math.Sqrt (a * a - l6) * (-l6 - (a * a - l6) * 0.66666666666666663) + a * a * a * 0.66666666666666663) * ((1 - nu * 2) * l * k / (l6 * l5 * l5))) * P0;
                    tyz = 0.0;
                    txz = 0.0;
                } else {
                    // Outside the contact on the surface only the in-plane terms, proportional to
                    // a³/r⁴, remain. sz and both shears across z are 0.
                    double l14 = l6 * l5 * l5 * 3;
                    sx = ((1 - nu * 2) * a * a * a * (l4 - l3) / l14) * P0;
                    sy = ((1 - nu * 2) * a * a * a * (l3 - l4) / l14) * P0;
                    sz = 0.0;
                    txy = ((1 - nu * 2) * a * a * a * l * k * 2 / l14) * P0;
                    tyz = 0.0;
                    txz = 0.0;
                }
            } else {
                // Below the surface the full expressions apply. theta2 = atan(a/gamma1) enters sx
                // and sy, and the pair l12, lz enters only tyz and txz.
                double lym = gamma2 * l9;
                double l15 = gamma2 * l8 * 2;
                double l16 = 1 / l9;
                sx = ((((1 - nu) * gamma2 * l2 * l2 - (a * a * a + l15 + lym) * (1 - nu * 2) * 0.33333333333333331 - nu * a * gamma1 * l2) * ((l3 - l4) / l6) - (nu * l3 * 2 + l4) * gamma2 - a * gamma1 * l2 * l4 * l16) / l6 + (nu + 1) * theta2 * l2) * P0;
                sy = ((((1 - nu) * gamma2 * l2 * l2 - (a * a * a + l15 + lym) * (1 - nu * 2) * 0.33333333333333331 - nu * a * gamma1 * l2) * ((l4 - l3) / l6) - (nu * l4 * 2 + l3) * gamma2 - a * gamma1 * l2 * l3 * l16) / l6 + (nu + 1) * theta2 * l2) * P0;
                sz = (a * l16 * gamma1 * l2 - gamma2) * P0;
                double l17 = gamma2 * l2;
                double lxm = l6 * l5 * l5;
                txy = ((((l8 * 2 + l9) * 0.66666666666666663 - l6) * gamma2 - (a * gamma1 + l17) * l2 + a * a * a * 0.66666666666666663) * ((1 - nu * 2) * l * k / lxm) + (a * gamma1 - (a * l16 * gamma1 * l5 * l5 + l17)) * (l2 * l * k / lxm)) * P0;
                double l18 = lz * l2;
                double lxy = lz * lz + l12 * l12;
                tyz = (l16 * gamma2 * l - l18 * l / lxy) * -l2 * P0;
                txz = (l16 * gamma2 * k - l18 * k / lxy) * -l2 * P0;
            }
        }
        // Only sx receives sa, and it is added after every branch, so the uniform stress also
        // appears on the axis and on the surface.
        sx = sa + sx;
    }
    public void calculaTensiones2()
    {
        double k = a * xa;
        double cmu = ya * a;
        double l = za * a;
        if (Math.Abs (xa) <= 1E-06) {
            k = 0.0;
        }
        if (Math.Abs (ya) <= 1E-06) {
            cmu = 0.0;
        }
        double l2 = cmu * cmu;
        double l3 = k * k;
        double l4 = Math.Sqrt(l3 + l2);
        double l5 = l4 * l4;
        double l6 = l * l;
        double l7 = l6 + l5 - a * a;
        double l8 = Math.Sqrt(a * a * l * l * 4 + l7 * l7);
        // The names are swapped compared with calculaTensiones1. Here gamma2 is the larger root,
        // so on the surface inside the contact gamma1 = √(a² − r²) and gamma2 = 0.
        double gamma2 = Math.Sqrt((l8 + l7) * 0.5);
        double gamma1 = Math.Sqrt((l8 - l7) * 0.5);
        double l9 = Math.Atan (a / gamma2);
        double l10 = l3 * 2;
        double l11 = l10 / l5;
        // nu22, nu12 and lx depend on x²/r² and y²/r². At r = 0 they are NaN, but the axis branch
        // below does not read them.
        double nu22 = 1.5 - l11;
        double nu12 = 0.5 - l2 * 2 / l5;
        double lx = 0.5 - l11;
        // fi3 is mu times the P0 of calculaTensiones1, so ca2 = a·fi3 is mu times the peak
        // pressure.
        double fi3 = mu * P * 3 / (a * a * a * 6.2831853071795862);
        // Carries the sign of Q; Q = 0 gives no tangential stresses.
        fi3 = Math.Sign(Q) * fi3;
        ca2 = a * fi3;
        // On the z axis only txz survives. At the surface, Atan(+∞)·0 is 0 and txz = −a·fi3 =
        // −ca2, which matches the inside-contact surface formula at r = 0.
        if (l4 == 0.0) {
            sx = 0.0;
            sy = 0.0;
            sz = 0.0;
            tyz = 0.0;
            txy = 0.0;
            txz = (Math.Atan (a / l) * l * 1.5 - a - a * l * l / ((a * a + l6) * 2)) * fi3;
        } else {
            if (l == 0.0) {
                // Inside the contact on the surface, txz = −√(a² − r²)·fi3 follows the same
                // half-ellipse as the pressure. sx and sy grow linearly with x (k), and txy grows
                // linearly with y (cmu).
                if (l4 <= a) {
                    sx = (nu * 0.25 + 1) * k * -1.5707963267948966 * fi3;
                    sy = nu * k * -1.1780972450961724 * fi3;
                    txy = (nu * 0.5 - 1) * cmu * 0.78539816339744828 * fi3;
                    txz = -Math.Sqrt (a * a - l5) * fi3;
                    sz = 0.0;
                    tyz = 0.0;
                } else {
                    // Outside the contact, l12 = √(r² − a²) equals gamma2, and l9 tends to π/2 as
                    // r approaches a. The sx, sy and txy values at r = a therefore agree with the
                    // inside branch.
                    double l12 = Math.Sqrt (l5 - a * a);
                    double l13 = l5 * l4 * l4;
                    sx = ((nu * l4 * l4 * 1.75 - nu * l12 * l12 * nu22 - nu * k * k * 2 + l5) * (a * l12 * k / l13) - (nu * 0.25 + 1) * l9 * k) * fi3;
                    sy = ((nu * a * a * nu12 + nu * l4 * l4 * 0.75) * (a * l12 * k / l13) - nu * l9 * k * 0.75) * fi3;
                    txy = (((nu * 0.25 + 0.5) * l4 * l4 - (nu * l12 * l12 * lx + nu * k * k * 2)) * (a * l12 * cmu / l13) + (nu * 0.5 - 1) * l9 * cmu * 0.5) * fi3;
                    sz = 0.0;
                    tyz = 0.0;
                    txz = 0.0;
                }
            } else {
                double l14 = 1 / l8;
                double lwm = gamma1 * l;
                double l15 = lwm * k;
                double l16 = l5 * l4 * l4;
                double l17 = l15 / l16;
                double l18 = l16 * 3;
                double l19 = l14 * l6 * k * k;
                sx = ((((1 - nu * 2) * l8 * -0.16666666666666666 - (1 - nu * 2) * l7 * 0.33333333333333331 - (a * a * 3 + l6) * 0.5) * nu22 + a * a * l14 * k * k - nu * l4 * l4 * 0.25 - l5 * 1.75) * l17 + a * a * a * l * k * 4 / l18 * (1 - nu * 2) * nu22 + ((nu * l8 - nu * l7 * 2 + l6) * nu22 + nu * l4 * l4 * 1.75 + l19 - nu * k * k * 2 + l5) * (a * gamma2 * k / l16) - (nu * 0.25 + 1) * l9 * k) * fi3;
                double l20 = l5 * 0.25;
                double l21 = l7 * 2;
                double l22 = l8 - l21;
                sy = ((((1 - nu * 2) * l8 * -0.16666666666666666 - (1 - nu * 2) * l7 * 0.33333333333333331 - (a * a * 3 + l6) * 0.5) * nu12 + a * a * l14 * cmu * cmu - nu * l4 * l4 * 0.75 - l20) * l17 + a * a * a * l * k * 4 / (l16 * 3) * (1 - nu * 2) * nu12 + ((nu * (l22 + l5) + l6) * nu12 + nu * l4 * l4 * 0.75 + l14 * l6 * cmu * cmu) * (a * gamma2 * k / l16) - nu * l9 * k * 0.75) * fi3;
                sz = (1 - (a * a + l6 + l5) * l14) * (l15 / (l5 * 2)) * fi3;
                double l23 = l6 * 0.5;
                double l24 = l5 * 0.5;
                double l25 = lx * l * l;
                txy = ((((nu * 2 - 1) * (l8 * 0.16666666666666666 + l7 * 0.33333333333333331) - l23 - a * a * 1.5 - l24) * lx + a * a * l14 * k * k + nu * l4 * l4 * 0.25 - l2 * 0.5 - l3 * 1.5) * (lwm * cmu / l16) + a * a * a * l * cmu * 4 / l18 * (1 - nu * 2) * lx + (nu * (l22 * lx - l10 + l20) + l25 + l24 + l19) * (a * gamma2 * cmu / l16) + (nu * 0.5 - 1) * l9 * cmu * 0.5) * fi3;
                tyz = (((l23 - a * a * 1.5 - l24) * l14 + 0.5) * a * gamma2 + ((a * a * 5 + l6 + l5) * l14 - 3) * gamma1 * l * 0.5) * (l * cmu * k / (l16 * 2)) * fi3;
                txz = ((l6 - (l21 + l8) * 0.75 - a * a * 0.75 - l20 + l25 * 0.5) / l5 * gamma1 + a * gamma2 * l / l5 * (l3 / l5 + 1 - l14 * l3) + l9 * l * 1.5) * fi3;
            }
        }
    }
    public void calculaTensiones3()
    {
        double k = a * xa;
        double cmu = ya * a;
        double l = za * a;
        if (Math.Abs (xa) <= 1E-06) {
            k = 0.0;
        }
        if (Math.Abs (ya) <= 1E-06) {
            cmu = 0.0;
        }
        double l2 = cmu * cmu;
        double l3 = k * k;
        double l4 = Math.Pow(l3 + l2, 0.5);
        double l5 = l4 * l4;
        double l6 = l * l;
        double l7 = l5 + l6 - a * a;
        double l8 = Math.Sqrt(a * a * l * l * 4 + l7 * l7);
        double gamma1 = Math.Sqrt((l8 + l7) * 0.5);
        double gamma2 = Math.Sqrt((l8 - l7) * 0.5);
        double l9 = Math.Atan (a / gamma1);
        double l10 = gamma1 * gamma1 - gamma2 * gamma2 + gamma1 * l - a * gamma2;
        double lz = a * gamma1 + (gamma1 * 2 + l) * gamma2;
        double P0 = P * 3 / (a * a * a * 6.2831853071795862);
        ca = a * P0;
        // The normal-load part is held in locals so that the tangential part can be added before
        // the fields are written. Unlike calculaTensiones1, sa is not added here.
        double s1x;
        double s1y;
        double s1z;
        double t1xy;
        double t1yz;
        double t1xz;
        if (l4 == 0.0) {
            s1x = ((Math.Atan (a / l) * l - a) * (nu + 1) + a * a * a / ((a * a + l6) * 2)) * P0;
            s1y = s1x;
            s1z = -(a * a * a / (a * a + l6)) * P0;
            t1xy = 0.0;
            t1yz = 0.0;
            t1xz = 0.0;
        } else {
            if (l == 0.0) {
                if (l4 <= a) {
                    double l11 = 1 / l5;
                    s1x = ((Math.Pow (a * a - l5, 1.5) - a * a * a) * (1 - nu * 2) * 0.33333333333333331 * ((l2 - l3) / l5) - Math.Sqrt (a * a - l5) * (nu * l2 * 2 + l3)) * l11 * P0;
                    s1y = ((Math.Pow (a * a - l5, 1.5) - a * a * a) * (1 - nu * 2) * 0.33333333333333331 * ((l3 - l2) / l5) - Math.Sqrt (a * a - l5) * (nu * l3 * 2 + l2)) * l11 * P0;
                    s1z = -gamma2 * P0;
                    t1xy = ((Math.Sqrt (a * a - l5) * (-l5 - (a * a - l5) * 0.66666666666666663) + a * a * a * 0.66666666666666663) * ((1 - nu * 2) * cmu * k / (l5 * l4 * l4))) * P0;
                    t1yz = 0.0;
                    t1xz = 0.0;
                } else {
                    double l12 = l5 * l4 * l4 * 3;
                    s1x = (1 - nu * 2) * a * a * a * (l3 - l2) / l12 * P0;
                    s1y = (1 - nu * 2) * a * a * a * (l2 - l3) / l12 * P0;
                    s1z = 0.0;
                    t1xy = (1 - nu * 2) * a * a * a * cmu * k * 2 / l12 * P0;
                    t1yz = 0.0;
                    t1xz = 0.0;
                }
            } else {
                double lctg = gamma2 * l8;
                double l13 = gamma2 * l7 * 2;
                double l14 = 1 / l8;
                s1x = ((((1 - nu) * gamma2 * l * l - (a * a * a + l13 + lctg) * (1 - nu * 2) * 0.33333333333333331 - nu * a * gamma1 * l) * ((l2 - l3) / l5) - (nu * l2 * 2 + l3) * gamma2 - a * gamma1 * l * l3 * l14) / l5 + (nu + 1) * l9 * l) * P0;
                s1y = ((((1 - nu) * gamma2 * l * l - (a * a * a + l13 + lctg) * (1 - nu * 2) * 0.33333333333333331 - nu * a * gamma1 * l) * ((l3 - l2) / l5) - (nu * l3 * 2 + l2) * gamma2 - a * gamma1 * l * l2 * l14) / l5 + (nu + 1) * l9 * l) * P0;
                s1z = (a * l14 * gamma1 * l - gamma2) * P0;
                double l15 = gamma2 * l;
                double lqm = l5 * l4 * l4;
                t1xy = ((((l7 * 2 + l8) * 0.66666666666666663 - l5) * gamma2 - (a * gamma1 + l15) * l + a * a * a * 0.66666666666666663) * ((1 - nu * 2) * cmu * k / lqm) + (a * gamma1 - (a * l14 * gamma1 * l4 * l4 + l15)) * (l * cmu * k / lqm)) * P0;
                double l16 = lz * l;
                double lmz = lz * lz + l10 * l10;
                t1yz = (l14 * gamma2 * cmu - l16 * cmu / lmz) * -l * P0;
                t1xz = (l14 * gamma2 * k - l16 * k / lmz) * -l * P0;
            }
        }
        // These lines recompute l7, l8, gamma1 and gamma2 from the same inputs. In this half,
        // gamma1_ plays the role that gamma2 has in calculaTensiones2, and ca2 is refreshed for
        // calculaTensiones4.
        double l20 = l5 + l6 - a * a;
        double l21 = Math.Sqrt(a * a * l * l * 4 + l20 * l20);
        double gamma1_ = Math.Sqrt((l21 + l20) * 0.5);
        double gamma2_ = Math.Sqrt((l21 - l20) * 0.5);
        double l22 = Math.Atan (a / gamma1_);
        double l23 = l3 * 2;
        double l24 = l23 / l5;
        double nu22 = 1.5 - l24;
        double nu12 = 0.5 - l2 * 2 / l5;
        double lx = 0.5 - l24;
        double fi3 = mu * P * 3 / (a * a * a * 6.2831853071795862);
        fi3 = Math.Sign(Q) * fi3;
        ca2 = a * fi3;
        double s2x;
        double s2y;
        double s2z;
        double t2xy;
        double t2yz;
        double t2xz;
        if (l4 == 0.0) {
            s2x = 0.0;
            s2y = 0.0;
            s2z = 0.0;
            t2yz = 0.0;
            t2xy = 0.0;
            t2xz = (Math.Atan (a / l) * l * 1.5 - a - a * l * l / ((a * a + l6) * 2)) * fi3;
        } else {
            if (l == 0.0) {
                if (l4 <= a) {
                    s2x = (nu * 0.25 + 1) * k * -1.5707963267948966 * fi3;
                    s2y = nu * k * -1.1780972450961724 * fi3;
                    t2xy = (nu * 0.5 - 1) * cmu * 0.78539816339744828 * fi3;
                    t2xz = -Math.Sqrt (a * a - l5) * fi3;
                    s2z = 0.0;
                    t2yz = 0.0;
                } else {
                    double l25 = Math.Sqrt (l5 - a * a);
                    double l26 = l5 * l4 * l4;
                    s2x = ((nu * l4 * l4 * 1.75 - nu * l25 * l25 * nu22 - nu * k * k * 2 + l5) * (a * l25 * k / l26) - (nu * 0.25 + 1) * l22 * k) * fi3;
                    s2y = ((nu * a * a * nu12 + nu * l4 * l4 * 0.75) * (a * l25 * k / l26) - nu * l22 * k * 0.75) * fi3;
                    t2xy = (((nu * 0.25 + 0.5) * l4 * l4 - (nu * l25 * l25 * lx + nu * k * k * 2)) * (a * l25 * cmu / l26) + (nu * 0.5 - 1) * l22 * cmu * 0.5) * fi3;
                    s2z = 0.0;
                    t2yz = 0.0;
                    t2xz = 0.0;
                }
            } else {
                double l27 = 1 / l21;
                double l28 = gamma2_ * l;
                double l29 = l28 * k;
                double l30 = l5 * l4 * l4;
                double l31 = l29 / l30;
                double l32 = l30 * 3;
                double l33 = l27 * l6 * k * k;
                s2x = ((((1 - nu * 2) * l21 * -0.16666666666666666 - (1 - nu * 2) * l20 * 0.33333333333333331 - (a * a * 3 + l6) * 0.5) * nu22 + a * a * l27 * k * k - nu * l4 * l4 * 0.25 - l5 * 1.75) * l31 + a * a * a * l * k * 4 / l32 * (1 - nu * 2) * nu22 + ((nu * l21 - nu * l20 * 2 + l6) * nu22 + nu * l4 * l4 * 1.75 + l33 - nu * k * k * 2 + l5) * (a * gamma1_ * k / l30) - (nu * 0.25 + 1) * l22 * k) * fi3;
                double l34 = l5 * 0.25;
                double l35 = l20 * 2;
                double l36 = l21 - l35;
                s2y = ((((1 - nu * 2) * l21 * -0.16666666666666666 - (1 - nu * 2) * l20 * 0.33333333333333331 - (a * a * 3 + l6) * 0.5) * nu12 + a * a * l27 * cmu * cmu - nu * l4 * l4 * 0.75 - l34) * l31 + a * a * a * l * k * 4 / (l30 * 3) * (1 - nu * 2) * nu12 + ((nu * (l5 + l36) + l6) * nu12 + nu * l4 * l4 * 0.75 + l27 * l6 * cmu * cmu) * (a * gamma1_ * k / l30) - nu * l22 * k * 0.75) * fi3;
                s2z = (1 - (a * a + l6 + l5) * l27) * (l29 / (l5 * 2)) * fi3;
                double l37 = l6 * 0.5;
                double l38 = l5 * 0.5;
                double l39 = lx * l * l;
                t2xy = ((((nu * 2 - 1) * (l21 * 0.16666666666666666 + l20 * 0.33333333333333331) - l37 - a * a * 1.5 - l38) * lx + a * a * l27 * k * k + nu * l4 * l4 * 0.25 - l2 * 0.5 - l3 * 1.5) * (l28 * cmu / l30) + a * a * a * l * cmu * 4 / l32 * (1 - nu * 2) * lx + (nu * (l36 * lx - l23 + l34) + l39 + l38 + l33) * (a * gamma1_ * cmu / l30) + (nu * 0.5 - 1) * l22 * cmu * 0.5) * fi3;
                t2yz = (((l37 - a * a * 1.5 - l38) * l27 + 0.5) * a * gamma1_ + ((a * a * 5 + l6 + l5) * l27 - 3) * gamma2_ * l * 0.5) * (l * cmu * k / (l30 * 2)) * fi3;
                t2xz = ((l6 - (l35 + l21) * 0.75 - a * a * 0.75 - l34 + l39 * 0.5) / l5 * gamma2_ + a * gamma1_ * l / l5 * (l3 / l5 + 1 - l27 * l3) + l22 * l * 1.5) * fi3;
            }
        }
        // Each component is the normal part plus the tangential part. At the surface centre with
        // nu = 0.3 this gives sx = sy = −0.8·ca, sz = −ca and txz = −ca2.
        sx = s2x + s1x;
        sy = s2y + s1y;
        sz = s2z + s1z;
        txy = t2xy + t1xy;
        tyz = t2yz + t1yz;
        txz = t2xz + t1xz;
    }
    public void calculaTensiones4()
    {
        double k = ya * a;
        double l = za * a;
        // The x coordinate is measured, in length units, from the inner zone centre at exc; y is
        // not shifted.
        double cmu = a * xa - exc;
        // The snap tests compare against c, not a. With c = 0.5a, a point 1e-7·a from the axis
        // gives cmu/c = 2e-7 and is snapped. A c of 0 divides by zero here and in ca21.
        double l2 = k / c;
        if (Math.Abs (cmu / c) <= 1E-06) {
            cmu = 0.0;
        }
        if (Math.Abs (l2) <= 1E-06) {
            k = 0.0;
        }
        double l3 = k * k;
        double l4 = cmu * cmu;
        double l5 = Math.Sqrt(l4 + l3);
        double l6 = l5 * l5;
        double l7 = l * l;
        // This is the same construction as calculaTensiones2, with c in place of a. gamma1 here is
        // the root named gamma2 there.
        double l8 = l7 + l6 - c * c;
        double l9 = Math.Sqrt(c * c * l * l * 4 + l8 * l8);
        double gamma1 = Math.Sqrt((l9 + l8) * 0.5);
        double gamma2 = Math.Sqrt((l9 - l8) * 0.5);
        double theta2 = Math.Atan (c / gamma1);
        double l10 = 2 * l4;
        double l11 = l10 / l6;
        double nu22 = 1.5 - l11;
        double nu12 = 0.5 - l3 * 2 / l6;
        double lx = 0.5 - l11;
        // ca21 = ca2/c plays the role of fi3 for radius c, and the final c/a factor brings it back
        // to ca2/a. On the surface inside radius c this gives txz = −√(c² − r²)·ca2/a, so txz =
        // −(c/a)·ca2 at the inner centre.
        double ca21 = ca2 / c;
        if (l5 == 0.0) {
            sx = 0.0;
            sy = 0.0;
            sz = 0.0;
            tyz = 0.0;
            txy = 0.0;
            txz = (Math.Atan (c / l) * l * 1.5 - c - c * l * l / ((c * c + l7) * 2)) * ca21;
        } else {
            if (l == 0.0) {
                if (l5 <= c) {
                    sx = (nu * 0.25 + 1) * cmu * -1.5707963267948966 * ca21;
                    sy = nu * cmu * -1.1780972450961724 * ca21;
                    txy = (nu * 0.5 - 1) * k * 0.78539816339744828 * ca21;
                    txz = -Math.Sqrt (c * c - l6) * ca21;
                    sz = 0.0;
                    tyz = 0.0;
                } else {
                    double l12 = Math.Sqrt (l6 - c * c);
                    double l13 = l6 * l5 * l5;
                    sx = ((nu * l5 * l5 * 1.75 - nu * l12 * l12 * nu22 - nu * cmu * cmu * 2 + l6) * (c * l12 * cmu / l13) - (nu * 0.25 + 1) * theta2 * cmu) * ca21;
                    sy = ((nu * c * c * nu12 + nu * l5 * l5 * 0.75) * (c * l12 * cmu / l13) - nu * theta2 * cmu * 0.75) * ca21;
                    txy = (((nu * 0.25 + 0.5) * l5 * l5 - (nu * l12 * l12 * lx + nu * cmu * cmu * 2)) * (c * l12 * k / l13) + (nu * 0.5 - 1) * theta2 * k * 0.5) * ca21;
                    sz = 0.0;
                    tyz = 0.0;
                    txz = 0.0;
                }
            } else {
                double l14 = 1 / l9;
                double lPsim = gamma2 * l;
                double l15 = lPsim * cmu;
                double l16 = l6 * l5 * l5;
                double l17 = l15 / l16;
                double l18 = l16 * 3;
                double l19 = l14 * l7 * cmu * cmu;
                sx = ((((1 - nu * 2) * l9 * -0.16666666666666666 - (1 - nu * 2) * l8 * 0.33333333333333331 - (c * c * 3 + l7) * 0.5) * nu22 + c * c * l14 * cmu * cmu - nu * l5 * l5 * 0.25 - l6 * 1.75) * l17 + c * c * c * l * cmu * 4 / l18 * (1 - nu * 2) * nu22 + ((nu * l9 - nu * l8 * 2 + l7) * nu22 + nu * l5 * l5 * 1.75 + l19 - nu * cmu * cmu * 2 + l6) * (c * gamma1 * cmu / l16) - (nu * 0.25 + 1) * theta2 * cmu) * ca21;
                double l20 = l6 * 0.25;
                double l21 = l8 * 2;
                double l22 = l9 - l21;
                sy = ((((1 - nu * 2) * l9 * -0.16666666666666666 - (1 - nu * 2) * l8 * 0.33333333333333331 - (c * c * 3 + l7) * 0.5) * nu12 + c * c * l14 * k * k - nu * l5 * l5 * 0.75 - l20) * l17 + c * c * c * l * cmu * 4 / (l16 * 3) * (1 - nu * 2) * nu12 + ((nu * (l22 + l6) + l7) * nu12 + nu * l5 * l5 * 0.75 + l14 * l7 * k * k) * (c * gamma1 * cmu / l16) - nu * theta2 * cmu * 0.75) * ca21;
                sz = (1 - (c * c + l7 + l6) * l14) * (l15 / (l6 * 2)) * ca21;
                double l23 = l7 * 0.5;
                double l24 = l6 * 0.5;
                double l25 = lx * l * l;
                txy = ((((nu * 2 - 1) * (l9 * 0.16666666666666666 + l8 * 0.33333333333333331) - l23 - c * c * 1.5 - l24) * lx + c * c * l14 * cmu * cmu + nu * l5 * l5 * 0.25 - l3 * 0.5 - l4 * 1.5) * (lPsim * k / l16) + c * c * c * l * k * 4 / l18 * (1 - nu * 2) * lx + (nu * (l22 * lx - l10 + l20) + l25 + l24 + l19) * (c * gamma1 * k / l16) + (nu * 0.5 - 1) * theta2 * k * 0.5) * ca21;
                tyz = (((l23 - c * c * 1.5 - l24) * l14 + 0.5) * c * gamma1 + ((c * c * 5 + l7 + l6) * l14 - 3) * gamma2 * l * 0.5) * (l * k * cmu / (l16 * 2)) * ca21;
                txz = ((l7 - (l21 + l9) * 0.75 - c * c * 0.75 - l20 + l25 * 0.5) / l6 * gamma2 + c * gamma1 * l / l6 * (l4 / l6 + 1 - l14 * l4) + theta2 * l * 1.5) * ca21;
            }
        }
        // The scaled results overwrite sx to txz instead of adding to them. A caller combining
        // this with calculaTensiones3 must keep the earlier values itself.
        sx = c / a * sx;
        sy = c / a * sy;
        sz = c / a * sz;
        txy = c / a * txy;
        tyz = c / a * tyz;
        txz = c / a * txz;
    }
    public void calculaX()
    {
        // Only the normalized coordinate and the counter change; stresses stay as they were until
        // a calculaTensiones method runs again.
        xa = precision + xa;
        n++;
    }
    public void calculaY()
    {
        ya = precision + ya;
        n++;
    }
    public void calculaZ()
    {
        za = precision + za;
        n++;
    }
    public void calculaP0yQ0()
    {
        // ca matches the a·P0 of calculaTensiones1. ca2 uses Q itself rather than the sign of Q
        // times mu·P, so calling this after calculaTensiones2 or 3 changes the amplitude used by
        // calculaTensiones4.
        ca = P * 3 / (a * a * 6.2831853071795862);
        ca2 = Q * 3 / (a * a * 6.2831853071795862);
    }
}
