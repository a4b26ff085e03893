/*
 * Applies an inspector-set sorting layer and order to a MeshRenderer, a SkinnedMeshRenderer or
 * both on the same object, so meshes can be ordered among sprites; ExecuteInEditMode makes Start
 * run in the editor as well.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MeshRendererAndSkinnedMeshRendererSortingScript : MonoBehaviour
{
    public string sortingLayer = "";
    public int sortingOrder = 0;

    MeshRenderer meshRendererComponent;
    SkinnedMeshRenderer skinnedMeshRendererComponent;

    // Use this for initialization
    void Start ()
    {
        meshRendererComponent = GetComponent<MeshRenderer>();
        skinnedMeshRendererComponent = GetComponent<SkinnedMeshRenderer>();
        //-----
        if(meshRendererComponent != null)
        {
            // An empty name keeps the renderer's current layer, but the order is always written;
            // both are applied once, in Start.
            if(sortingLayer.Length > 0)
            {
                meshRendererComponent.sortingLayerName = sortingLayer;
            }
            meshRendererComponent.sortingOrder = sortingOrder;
        }
        //-----
        if(skinnedMeshRendererComponent != null)
        {
            if(sortingLayer.Length > 0)
            {
                skinnedMeshRendererComponent.sortingLayerName = sortingLayer;
            }
            skinnedMeshRendererComponent.sortingOrder = sortingOrder;
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
