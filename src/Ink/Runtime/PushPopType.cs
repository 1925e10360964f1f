/*
 * Internal kinds of push/pop entry: tunnel, function, or function evaluation started from the
 * game.
 */
namespace Ink.Runtime
{
	internal enum PushPopType
	{
		Tunnel,
		Function,
		FunctionEvaluationFromGame
	}
}
