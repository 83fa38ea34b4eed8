// Stand-in for Obi (Obi.ObiFixedUpdater): the component that steps Obi's physics solvers in FixedUpdate. There is no solver here; the component keeps its enabled state.
namespace Obi
{
	/// <summary>Steps the Obi solvers it lists each physics frame; this stand-in has no solvers to step.</summary>
	public class ObiFixedUpdater : UnityEngine.MonoBehaviour
	{
	}
}
