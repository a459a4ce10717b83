using UnityEngine;

//сделать чтобы трава или вода правильно применялась скрипт визначает очередь применения рендер квери чтобы прорисовать эффект
[AddComponentMenu("Rendering/SetRenderQueue")]
public class SetRenderQueue : MonoBehaviour
{
    [SerializeField]
	protected int[] m_queues = new int[]{2100};

	protected void Awake()
	{
		// Material i gets queue i. Entries beyond the shorter of the two arrays are ignored. The
		// default 2100 draws just after opaque geometry (2000).
		Material[] materials = GetComponent<Renderer>().materials;

		for(int i=0; i<materials.Length && i<m_queues.Length; i++)
		{
			materials[i].renderQueue = m_queues[i];
		}
	}
}
