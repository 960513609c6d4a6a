/*
 * Defines a parameterless, member-free SerializableAttribute in the System namespace.
 */
namespace System
{
	public class SerializableAttribute : Attribute
	{
		public SerializableAttribute()
		{
		}
	}
}
