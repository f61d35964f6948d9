using System;
using Liquid;
using Liquid.Components;
using Xunit;

// The page, the clipboard and the input method are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LibraryTests
{
	[Fact]
	public void PasteGivesTheCopyOnce()
	{
		Clipboard.Copy("text");
		Assert.Equal("text", Clipboard.Paste());
		Assert.Equal(string.Empty, Clipboard.Paste());
	}

	[Theory]
	[InlineData("微软拼音输入法", true)]
	[InlineData("美式键盘", true)]
	[InlineData("Other", false)]
	[InlineData(null, false)]
	public void InputMethodCheck(string name, bool expected)
	{
		Environment.SetEnvironmentVariable("IME_NAME", name);
		Assert.Equal(expected, ComHelper.IsMsPinyinIme());
	}
}
