using System;
using System.IO;
using System.Collections;
using System.Globalization;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;

namespace TalsaTor.Geometry
{
    //
    // Summary:
    //     Represents a 3x3 matrix.
    public class MatrixD : ICloneable, IEquatable<MatrixD>
    {
        public static MatrixD IDENTITY = new MatrixD();

        public MatrixD() => Identity();
        /// <summary>
        /// At least six values are required, or indexing throws. They fill rows one and two in
        /// order. Row three keeps 0 0 1 from the Identity() call run by this().
        /// </summary>
        public MatrixD(params double[] vector) : this()
        {
            A = vector[0];
            B = vector[1];
            C = vector[2];
            D = vector[3];
            E = vector[4];
            F = vector[5];
        }
        internal double M11 { get; set; }
        internal double M12 { get; set; }
        internal double M13 { get; set; }
        internal double M21 { get; set; }
        internal double M22 { get; set; }
        internal double M23 { get; set; }
        internal double M31 { get; set; }
        internal double M32 { get; set; }
        internal double M33 { get; set; }
        /// <summary>
        /// A to F are aliases for the first two rows and are the only entries the Execute overloads
        /// and ToMatrix read.
        /// </summary>
        private double A { get => M11; set => M11 = value; }
        private double B { get => M12; set => M12 = value; }
        private double C { get => M13; set => M13 = value; }
        private double D { get => M21; set => M21 = value; }
        private double E { get => M22; set => M22 = value; }
        private double F { get => M23; set => M23 = value; }

        /// <summary>
        /// This is exact element equality against the shared IDENTITY instance. Rounding can make
        /// it false after transforms that cancel out: Rotate(360) leaves sin at about -2.4e-16
        /// instead of 0.
        /// </summary>
        public bool IsIdentity() => this == IDENTITY;
        public void Identity()
        {
            M11 = 1.0;
            M12 = 0.0;
            M13 = 0.0;
            M21 = 0.0;
            M22 = 1.0;
            M23 = 0.0;
            M31 = 0.0;
            M32 = 0.0;
            M33 = 1.0;
        }

        // Summary:
        //     Calculates the determinant of this matrix
        public double Determinant()
        {
            // This is the full expansion over all nine entries, so the third row takes part even
            // though Execute ignores it.
            return M11 * M22 * M33 +
                    M12 * M23 * M31 +
                    M13 * M21 * M32 -
                    M13 * M22 * M31 -
                    M12 * M21 * M33 -
                    M11 * M23 * M32;
        }

        /// <summary>Calculates the inverse of this instance.
        /// </summary>
        public MatrixD Inverse() => Inverse(this);

        /// <summary>
        /// Calculates the inverse of the specified matrix.
        /// </summary>
        /// <param name="matrix">The matrix whose inverse is to be calculated.</param>
        /// <returns>A new MatrixD instance.</returns>
        public static MatrixD Inverse(MatrixD matrix)
        {
            //                                       -1
            // If you have matrix M, inverse Matrix M   can compute
            //
            //     -1       1      
            //    M   = --------- A
            //            det(M)
            //
            // A is adjugate (adjoint) of M, where,
            //
            //      T 
            // A = C
            //
            // C is Cofactor matrix of M, where,
            //           i + j
            // C   = (-1)      * det(M  )
            //  ij                    ij
            //
            //     [ a b c ]
            // M = [ d e f ]
            //     [ g h i ]
            //
            // |M| =   a * e * i + b * f * g + c * d * h 
            //       - c * e * g - b * d * i - a * f * h
            //
            //               [ e i - f h  -(d i - f g)  d h - e g ]
            //         T     [                                   ]
            // C   = C     = [-(b i - c h)  a i - c g  -(a h - b g)]
            //  ij           [                                   ]
            //               [ b f - c e  -(a f - c d)  a e - b d ]
            //
            double det, posdet, negdet;
            // The singularity test is relative, not absolute. posdet - negdet is the sum of the
            // absolute values of the six determinant terms, so det / (posdet - negdet) lies
            // between -1 and 1. The matrix is rejected when cancellation leaves less than 1e-15 of
            // that magnitude. For example, terms summing to +2 and -2 + 1e-16 give a ratio of
            // about 2.5e-17, which counts as singular.
            double eps = 1e-15;

            // Positive and negative terms are collected separately so their magnitudes can be
            // compared with the net determinant in the test below. The six terms are the same as
            // in Determinant().
            det = posdet = negdet = 0;
            double term = matrix.M11 * matrix.M22 * matrix.M33;
            if (term >= 0)
                posdet += term;
            else
                negdet += term;
            term = matrix.M12 * matrix.M23 * matrix.M31;
            if (term >= 0)
                posdet += term;
            else
                negdet += term;
            term = matrix.M13 * matrix.M21 * matrix.M32;
            if (term >= 0)
                posdet += term;
            else
                negdet += term;
            term = -matrix.M13 * matrix.M22 * matrix.M31;
            if (term >= 0)
                posdet += term;
            else
                negdet += term;
            term = -matrix.M12 * matrix.M21 * matrix.M33;
            if (term >= 0)
                posdet += term;
            else
                negdet += term;
            term = -matrix.M11 * matrix.M23 * matrix.M32;
            if (term >= 0)
                posdet += term;
            else
                negdet += term;
            det = posdet + negdet;

            // Check for singular matrices. Sometimes if the matrix is very close
            // to singular the above calculation of the determinant comes out non-
            // zero, but the calculated values for the inverse are all large (due
            // to rounding problems). So we check if the determinant is small compared
            // to the sum (or difference) of the positive and negative components.
            // If so we assume the matrix is singular (non-invertible).
            //
            // If you suspect that a matrix is close to singular, you can zero out
            // some of the low-order bits of each element of the elements of your
            // original matrix, then compare determinants before and after. If the
            // values differ greatly (they should differ only in the low-order bits)
            // then the original values were close to singular. If the values DON'T
            // differ that much, you're probably dealing with an ill-conditioned
            // matrix.

            if ((det == 0) || (Math.Abs(det / (posdet - negdet)) < eps))
            {
                throw new InvalidOperationException("Matrix has zero determinant (singular matrix). Inverse doesn´t exist");
            }

            // The reciprocal is taken once so each of the nine cofactors costs a single multiply.
            // det is non-zero here because of the check above.
            det = 1 / det;
            // The entries are the cofactors placed transposed, which is the adjugate. For example,
            // M12 uses the cofactor of element (2,1), and M21 uses the cofactor of element (1,2).
            MatrixD result = new MatrixD
            {
                M11 = ((matrix.M22 * matrix.M33 - matrix.M23 * matrix.M32) * det),
                M21 = (-(matrix.M21 * matrix.M33 - matrix.M23 * matrix.M31) * det),
                M31 = ((matrix.M21 * matrix.M32 - matrix.M22 * matrix.M31) * det),
                M12 = (-(matrix.M12 * matrix.M33 - matrix.M13 * matrix.M32) * det),
                M22 = ((matrix.M11 * matrix.M33 - matrix.M13 * matrix.M31) * det),
                M32 = (-(matrix.M11 * matrix.M32 - matrix.M12 * matrix.M31) * det),
                M13 = ((matrix.M12 * matrix.M23 - matrix.M13 * matrix.M22) * det),
                M23 = (-(matrix.M11 * matrix.M23 - matrix.M13 * matrix.M21) * det),
                M33 = ((matrix.M11 * matrix.M22 - matrix.M12 * matrix.M21) * det)
            };

            return result;
        }

        /// <summary>Performs a rotation about the origin of this matrix.</summary>
        /// <param name="angle">The angle, in degrees, to rotate.
        /// </param>
        public void Rotate(double angle)
        {
            // Degrees are converted to radians. With 90, cos is 0 and sin is 1, giving rows [0 -1
            // 0] and [1 0 0], which map (1,0) to (0,1).
            var r = angle * Math.PI / 180.0;
            var s = Math.Cos(r);
            var t = Math.Sin(r);
            var matrix1 = new MatrixD(new double[] { s, -t, 0, t, s, 0 });
            // The new transform is multiplied on the left, so it acts after any transform already
            // held. Translate(10, 0) followed by Rotate(90) maps (0,0) to (0,10), not to (10,0).
            Set(Multiply(matrix1, this).ToArray());
        }

        /// <summary>Performs a scaling about the origin of this matrix given a scaling factor in both axes.</summary>
        /// <param name="x">Scaling factor that is applied along the x-axis.</param>
        /// <param name="y">Scaling factor that is applied along the y-axis.</param>
        public void Scale(double x, double y)
        {
            var matrix1 = new MatrixD(new double[] { x, 0f, 0f, 0f, y, 0f });
            Set(Multiply(matrix1, this).ToArray());
        }

        /// <summary>Performs a scaling about the origin of this matrix</summary>
        /// <param name="factor">Scaling factor that is applied along the both axes.</param>
        public void Scale(double factor) => Scale(factor, factor);

        /// <summary>Performs a translation about the origin of this matrix.</summary>
        /// <param name="x">The x-axis value along which to perform the translation.</param>
        /// <param name="y">The y-axis value along which to perform the translation.</param>
        public void Translate(double x, double y)
        {
            var matrix1 = new MatrixD(new double[] { 1, 0, x, 0, 1, y });
            Set(Multiply(matrix1, this).ToArray());
        }

        /// <summary>
        /// Sets the values for the elements of this matrix.
        /// </summary>
        public void Set(double[][] values)
        {
            M11 = values[0][0];
            M12 = values[0][1];
            M13 = values[0][2];
            M21 = values[1][0];
            M22 = values[1][1];
            M23 = values[1][2];
            M31 = values[2][0];
            M32 = values[2][1];
            M33 = values[2][2];
        }

        /// <summary>Executes a matrix transform.</summary>
        /// <param name="x">The x-axis value to transform.</param>
        /// <param name="y">The y-axis value to transform.</param>
        [DebuggerStepThrough]
        public PointDType Execute(double x, double y)
        {
            // Only the first two rows are used, as x' = A*x + B*y + C and y' = D*x + E*y + F. M31,
            // M32 and M33 never affect a transformed point, and Z is always 0.
            return new PointDType(A * x + B * y + C, D * x + E * y + F, 0d);
        }

        /// <summary>Executes a matrix transform.</summary>
        /// <param name="point">The point to transform.</param>
        [DebuggerStepThrough]
        public PointF Execute(Point point)
            => new PointF((float)(A * point.X + B * point.Y + C), (float)(D * point.X + E * point.Y + F));

        /// <summary>Executes a matrix transform.</summary>
        /// <param name="point">The point to transform.</param>
        [DebuggerStepThrough]
        public PointF Execute(PointF point)
            => new PointF((float)(A * point.X + B * point.Y + C), (float)(D * point.X + E * point.Y + F));

        /// <summary>
        /// Executes a matrix transform.
        /// </summary>
        /// <param name="point">The point to transform.</param>
        [DebuggerStepThrough]
        public PointFType Execute(PointFType point)
            => new PointFType((float)(A * point.X + B * point.Y + C), (float)(D * point.X + E * point.Y + F), 0f);

        /// <summary>
        /// Executes a matrix transform.
        /// </summary>
        [DebuggerStepThrough]
        public void Execute(PointFType[] points, PointF[] destination)
        {
            if (points == null)
                throw new ArgumentNullException(nameof(points));
            if (destination == null)
                throw new ArgumentNullException(nameof(destination));
            if (points.Length != destination.Length)
                throw new ArgumentOutOfRangeException("Arrays are not the same size");

            // The elements of destination are structs written in place inside the array, so the
            // caller's array receives the results. Both arrays must have equal length, or the call
            // throws before any writes.
            for (int i = 0; i < destination.Length; i++)
            {
                destination[i].X = (float)(A * points[i].X + B * points[i].Y + C);
                destination[i].Y = (float)(D * points[i].X + E * points[i].Y + F);
            }
        }

        /// <summary>
        /// Executes a matrix transform.
        /// </summary>
        [DebuggerStepThrough]
        public IEnumerable<PointF> Execute(IEnumerable<PointF> points)
        {
            // Select is deferred, so points are transformed only when enumerated, using the matrix
            // values at that moment. A null sequence yields an empty list instead of throwing.
            return points?.Select(x => Extensions.ToPointF((IPoint<double>)Execute(x.X, x.Y))) ?? new List<PointF>();
        }

        /// <summary>
        /// Executes a matrix transform.
        /// </summary>
        [DebuggerStepThrough]
        public void Execute(PointF[] points, PointF[] destination)
        {
            if (points == null)
                throw new ArgumentNullException(nameof(points));
            if (destination == null)
                throw new ArgumentNullException(nameof(destination));
            if (points.Length != destination.Length)
                throw new ArgumentOutOfRangeException("Arrays are not the same size");

            for (int i = 0; i < destination.Length; i++)
            {
                destination[i].X = (float)(A * points[i].X + B * points[i].Y + C);
                destination[i].Y = (float)(D * points[i].X + E * points[i].Y + F);
            }
        }

        /// <summary>
        /// Executes a matrix transform.
        /// </summary>
        [DebuggerStepThrough]
        public PointDType Execute(Coordinate point)
        {
            // A null point returns null, not an exception.
            return point == null ? null : Execute(point.X, point.Y);
        }

        /// <summary>
        /// Executes a matrix transform.
        /// </summary>
        [DebuggerStepThrough]
        public PointDType Execute(PointDType point)
        {
            return point == null ? null : Execute(point.X, point.Y);
        }

        /// <summary>Executes a matrix transform.</summary>
        [DebuggerStepThrough]
        public IEnumerable<PointDType> Execute(IEnumerable<Coordinate> points)
        {
            // A null sequence yields an empty list. Like the other sequence overloads, evaluation
            // is deferred until enumeration.
            return points?.Select(x => Execute(x.X, x.Y)) ?? new List<PointDType>();
        }

        /// <summary>Executes a matrix transform.</summary>
        [DebuggerStepThrough]
        public IEnumerable<PointDType> Execute(IEnumerable<PointDType> points)
        {
            return points?.Select(x => Execute(x)) ?? new List<PointDType>();
        }

        /// <summary>
        /// Executes a matrix transform.
        /// </summary>
        [DebuggerStepThrough]
        public IEnumerable<PointFType> Execute(IEnumerable<PointFType> points)
        {
            return points?.Select(x => Execute(x)) ?? new List<PointFType>();
        }

        /// <summary>
        /// Each call builds fresh arrays laid out row by row, so callers may modify the result
        /// without changing this matrix.
        /// </summary>
        public double[][] ToArray() => new double[][]
        {
            new[] { M11, M12, M13 },
            new[] { M21, M22, M23 },
            new[] { M31, M32, M33 }
        };

        /// <summary>
        /// The values are narrowed to float, so precision is lost, and row three is dropped.
        /// FromMatrix reads Elements and offsets in the matching order, so a round trip keeps A to
        /// F up to float precision.
        /// </summary>
        public Matrix ToMatrix() => new Matrix((float)A, (float)D, (float)B, (float)E, (float)C, (float)F);

        /// <summary>
        /// Performs the unary negation on a matrix.
        /// </summary>
        /// <param name="value"></param>
        public static MatrixD Negate(MatrixD value)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));

            double[][] x = value.ToArray();
            // An identity matrix is built only to get a 3×3 buffer. Every entry is overwritten
            // below.
            double[][] result = new MatrixD().ToArray();

            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    result[i][j] = -x[i][j];

            return FromArray(result);
        }
        /// <summary>
        /// Determines whether two specified matrices are equal.
        /// </summary>
        /// <param name="leftM">The left matrix.</param>
        /// <param name="rightM">The right matrix.</param>
        public static bool Equals(MatrixD leftM, MatrixD rightM)
        {
            // The same reference, including both null, counts as equal before any values are
            // compared.
            if (ReferenceEquals(leftM, rightM))
                return true;

            if (ReferenceEquals(leftM, null) || ReferenceEquals(rightM, null))
                return false;

            double[][] r = rightM.ToArray();
            double[][] l = leftM.ToArray();

            // Comparison is exact with no tolerance. A matrix holding NaN is never equal to a
            // different instance with the same values.
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    if (l[i][j] != r[i][j])
                        return false;

            return true;
        }

        public static MatrixD Add(MatrixD leftM, MatrixD rightM)
        {
            // The names passed to the exception, left and right, are not the parameter names.
            if (leftM == null)
                throw new ArgumentNullException("left");
            if (rightM == null)
                throw new ArgumentNullException("right");

            double[][] l, r, result;

            l = leftM.ToArray();
            r = rightM.ToArray();
            // The buffer comes from identity and is fully overwritten by the loop.
            result = new MatrixD().ToArray();

            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    result[i][j] = l[i][j] + r[i][j];

            return FromArray(result);
        }

        public static MatrixD Subtract(MatrixD leftM, MatrixD rightM)
        {
            if (leftM == null)
                throw new ArgumentNullException("left");
            if (rightM == null)
                throw new ArgumentNullException("right");

            double[][] l, r, result;

            l = leftM.ToArray();
            r = rightM.ToArray();
            result = new MatrixD().ToArray();

            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    result[i][j] = l[i][j] - r[i][j];

            return FromArray(result);
        }

        public static MatrixD Multiply(MatrixD leftM, MatrixD rightM)
        {
            if (leftM == null)
                throw new ArgumentNullException("left");
            if (rightM == null)
                throw new ArgumentNullException("right");

            double[][] left, right, result;
            double[] column;
            left = leftM.ToArray();
            right = rightM.ToArray();
            result = new MatrixD().ToArray();
            column = new double[3];

            // Each column of right is copied once. Every entry of that column in the result is
            // then the dot product of a row of left with it, so result[i][j] = sum over k of
            // left[i][k] * right[k][j].
            for (int j = 0; j < 3; j++)
            {
                for (int i = 0; i < 3; i++)
                    column[i] = right[i][j];
                
                for (int i = 0; i < 3; i++)
                {
                    var row = left[i];
                    double temp = 0;
                    for (int k = 0; k < 3; k++)
                        temp += row[k] * column[k];
                    result[i][j] = temp;
                }
            }
            return FromArray(result);
        }

        /// <summary>
        /// Every entry is scaled, including M33, so multiplying by 2 gives a last row of 0 0 2 for
        /// an affine matrix.
        /// </summary>
        public static MatrixD Multiply(MatrixD left, double right)
        {
            if (left == null)
                throw new ArgumentNullException(nameof(left));

            double[][] x, result;
            x = left.ToArray();
            result = new MatrixD().ToArray();

            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    result[i][j] = x[i][j] * right;

            return FromArray(result);
        }

        /// <summary>
        /// Creates a new MatrixD from specified double array.
        /// </summary>
        /// <param name="x">The double array.</param>
        /// <remarks>
        /// Array should be organized as follows:
        /// [0][0] [0][1] [0][2]
        /// [1][0] [1][1] [1][2] 
        /// [2][0] [2][1] [2][2]</remarks>
        public static MatrixD FromArray(double[][] x) =>
            new MatrixD
            {
                M11 = x[0][0],
                M12 = x[0][1],
                M13 = x[0][2],
                M21 = x[1][0],
                M22 = x[1][1],
                M23 = x[1][2],
                M31 = x[2][0],
                M32 = x[2][1],
                M33 = x[2][2]
            };

        /// <summary>Converts a System.Drawing.Drawing2D.Matrix to a TalsaTor.Geometry.MatrixD</summary>
        public static MatrixD FromMatrix(Matrix matrix) =>
            new MatrixD
                (
                    matrix.Elements[0],
                    matrix.Elements[2],
                    matrix.OffsetX,
                    matrix.Elements[1],
                    matrix.Elements[3],
                    matrix.OffsetY
                );

        public static MatrixD operator -(MatrixD value)
        {
            return Negate(value);
        }
        public static bool operator ==(MatrixD left, MatrixD right)
        {
            return Equals(left, right);
        }
        public static bool operator !=(MatrixD left, MatrixD right)
        {
            return !Equals(left, right);
        }
        public static MatrixD operator *(MatrixD left, MatrixD right)
        {
            return Multiply(left, right);
        }
        public static MatrixD operator *(MatrixD left, double right)
        {
            return Multiply(left, right);
        }

        public static MatrixD operator -(MatrixD left, MatrixD right)
        {
            return Subtract(left, right);
        }
        public static MatrixD operator +(MatrixD left, MatrixD right)
        {
            return Add(left, right);
        }

        /// <summary>
        /// Only the exact runtime type matches, so an instance of a derived type never equals a
        /// MatrixD.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            if (obj.GetType() != GetType())
                return false;

            return Equals(this, (MatrixD)obj);
        }

        public override string ToString()
        {
            // The output is three lines of three values, each value followed by a space.
            using (var sw = new StringWriter(CultureInfo.InvariantCulture))
            {
                var arr = ToArray();
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                        sw.Write(arr[i][j].ToString() + " ");
                    sw.WriteLine();
                }
                return sw.ToString();
            }
        }
        public override int GetHashCode() => base.GetHashCode();


        public bool Equals(MatrixD other)
            => Equals(this, other);

        /// <summary>
        /// Both clone paths go through ToArray, so the copy shares no storage with this instance.
        /// </summary>
        object ICloneable.Clone()
            => FromArray(ToArray());
        public MatrixD Clone()
            => FromArray(ToArray());
    }
}
