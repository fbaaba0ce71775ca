/*
 * A number kept as a mantissa and a power-of-ten exponent so values can pass double's range. The
 * constructor normalises a nonzero mantissa to a magnitude in [1, 10) and stores zero as 0e0.
 * Arithmetic and comparisons rely on that form.
 */
using System;
using System.Globalization;

public struct InfiniteFloat
{
	private double mantissa;

	private int exponent;

	public InfiniteFloat(double mantissa, int exponent)
	{
		int shift = mantissa == 0 ? -exponent : (int)Math.Floor(Math.Log10(Math.Abs(mantissa)));
		this.mantissa = mantissa == 0 ? 0 : mantissa / Math.Pow(10, shift);
		this.exponent = exponent + shift;
	}

	public static implicit operator InfiniteFloat(double value)
	{
		return new InfiniteFloat(value, 0);
	}

	public static InfiniteFloat operator +(InfiniteFloat a, InfiniteFloat b)
	{
		if (a.exponent < b.exponent)
		{
			return b + a;
		}
		// Scales the smaller-exponent operand down to the larger. Example: 2.5e2 + 3e1 = (2.5 +
		// 0.3)e2 = 2.8e2.
		return new InfiniteFloat(a.mantissa + b.mantissa * Math.Pow(10, b.exponent - a.exponent), a.exponent);
	}

	public static InfiniteFloat operator -(InfiniteFloat a, InfiniteFloat b)
	{
		return a + new InfiniteFloat(-b.mantissa, b.exponent);
	}

	public static InfiniteFloat operator *(InfiniteFloat a, InfiniteFloat b)
	{
		return new InfiniteFloat(a.mantissa * b.mantissa, a.exponent + b.exponent);
	}

	public static bool operator <(InfiniteFloat a, InfiniteFloat b)
	{
		// Decided by the sign of the difference; equal values give a zero mantissa and so false.
		return (a - b).mantissa < 0;
	}

	public static bool operator >(InfiniteFloat a, InfiniteFloat b)
	{
		return b < a;
	}

	public static bool operator <=(InfiniteFloat a, InfiniteFloat b)
	{
		return !(b < a);
	}

	public static bool operator >=(InfiniteFloat a, InfiniteFloat b)
	{
		return !(a < b);
	}

	public float ToFloat()
	{
		return (float)(mantissa * Math.Pow(10, exponent));
	}

	public override string ToString()
	{
		// Below 1e6 the value prints plainly, like 280; from 1e6 up it prints as mantissa and
		// exponent, like 2.8e7.
		if (exponent < 6)
		{
			return (mantissa * Math.Pow(10, exponent)).ToString("0.##", CultureInfo.InvariantCulture);
		}
		return mantissa.ToString("0.##", CultureInfo.InvariantCulture) + "e" + exponent;
	}
}
