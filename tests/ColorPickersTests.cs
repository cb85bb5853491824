using System.Drawing;
using ColorPickers;
using Xunit;

namespace Tests
{
	public class ColorPickersTests
	{
		[Fact]
		public void Placeholder() { Assert.Equal(DrawStyle.Rectangle, DrawStyle.sdRoundRect); }
	}
}
