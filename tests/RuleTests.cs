/*
 * Checks that InfiniteFloat keeps sums, products, subtraction and ordering right when the
 * exponents differ.
 */
using Xunit;

public class RuleTests
{
	[Fact]
	public void InfiniteFloatKeepsSumsProductsAndOrderAcrossExponents()
	{
		InfiniteFloat big = new InfiniteFloat(5, 20);
		InfiniteFloat small = 250;
		Assert.Equal("5e20 2.5e22 200 0 0.05", $"{big + small} {big * 50} {small - 50} {small - 250} {new InfiniteFloat(5, -2)}");
		// −1e30 compares below 250, so the sign wins over the larger exponent.
		Assert.True(small < big && big > small && small <= 250 && small >= 250 && !(small >= big) && new InfiniteFloat(-1, 30) < small);
	}
}
