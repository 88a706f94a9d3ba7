using Xunit;

public class PhantomArrayListTests
{
	[Fact]
	public void PushFrontPutsItemsBeforeEarlierOnes()
	{
		PhantomArrayList<int> list = new PhantomArrayList<int>();
		list.PushBack(1);
		list.PushFront(2);
		list.PushFront(3);

		Assert.Equal(3, list.Size());
		Assert.Equal(3, list[0]);
		Assert.Equal(2, list[1]);
		Assert.Equal(1, list[2]);
	}
}
