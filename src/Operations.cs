using System; //Math, exceptions

namespace Operace;

public class Operations {

    public double Sub(double a, double b) {
        return a-b;
    }

    public double Mul(double a, double b) {
        return a*b;
    }

    public double Div(double a, double b) {
        // Dividing doubles by zero gives infinity without throwing, so the check is explicit.
        if (b == 0) {
            throw new DivideByZeroException();
        }
        return a/b;
    }

    //n-th root of x by newton's iteration, to a relative precision
    public double Sqr(double n, double x, double precision) {
        // At zero the relative stop test would never be met, so zero returns directly.
        if (x == 0) {
            return 0;
        }
        if (x < 0 && n % 2 == 0) {
            throw new ArgumentException("Even root of a negative number: " + x);
        }
        // Odd roots of negatives take the root of |x| and restore the sign, so Sqr(3, -27) gives
        // -3.
        double sign = x < 0 ? -1 : 1;
        x = Math.Abs(x);
        double root = Math.Max(x, 1.0);//start above the root, so it falls to it
        double next = root;
        do {
            root = next;
            next = ((n-1)*root + x/Math.Pow(root, n-1))/n;
        } while (next < root && root-next >= precision*next);//stops when it no longer falls
        return sign*next;
    }
}
