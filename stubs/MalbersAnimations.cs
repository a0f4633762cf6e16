// Stand-in for the Malbers Animations animal AI: it records the target it is sent to.
using UnityEngine;

namespace MalbersAnimations
{
	public class AnimalAIControl : MonoBehaviour
	{
		public Transform target;

		public void SetTarget (Transform target)
		{
			this.target = target;
		}
	}
}
