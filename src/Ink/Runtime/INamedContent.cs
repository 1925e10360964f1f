/*
 * Internal contract for content that exposes a name and whether it is valid.
 */
namespace Ink.Runtime
{
	internal interface INamedContent
	{
		string name { get; }
		bool hasValidName { get; }
	}
}
