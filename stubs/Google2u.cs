// Stand-in for Google2u: the row interface that its generated rows implement.
namespace Google2u
{
	public interface IGoogle2uRow
	{
	}
}
