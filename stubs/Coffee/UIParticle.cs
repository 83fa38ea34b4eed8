// Stand-in for Coffee's UIParticle (the older copy kept as Coffee.UIExtensions.Old): renders particle systems inside the UI; here it keeps its scale.
namespace Coffee.UIExtensions.Old
{
	/// <summary>A UI graphic that draws particle systems; draws nothing here and keeps the scale it is given.</summary>
	public class UIParticle : UnityEngine.UI.MaskableGraphic
	{
		[UnityEngine.SerializeField] private float m_Scale = 1;

		/// <summary>Scale the particles are drawn at.</summary>
		public float scale
		{
			get { return m_Scale; }
			set { m_Scale = value; }
		}
	}
}
