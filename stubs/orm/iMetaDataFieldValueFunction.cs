// Stand-in for the ORM's field value function interface, which is not part of this code. The ORM
// calls Function with a field's value and stores what it returns.
namespace QuaraNo.Orm
{
	/// <summary>
	/// A function that the ORM applies to a field value.
	/// </summary>
	public interface iMetaDataFieldValueFunction
	{
		object Function(object value);
	}
}
