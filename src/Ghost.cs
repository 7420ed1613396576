/*
 * Stretches the object vertically to match the distance down to whatever lies below it, and
 * scrolls and retiles its material's main texture each frame to fit.
 */
using UnityEngine;

public class Ghost : MonoBehaviour {


    private Vector3 mFloorPos;
    private float mDistToGround;

    [SerializeField]
    private Material _GhostMat;

    private float _TexOffsetSpeed=1f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        UpdateFloorPos();
        UpdateScale();
        UpdateTextureOffset();
    }

    private void UpdateFloorPos()
    {
        RaycastHit hit;
        // Casts a ray straight down from the position. On a miss the distance becomes 50 and
        // mFloorPos keeps its last value.
        if (Physics.Raycast(transform.position, -Vector3.up, out hit))
        {
            mFloorPos = hit.point;
            mDistToGround = hit.distance;
        }
        else
        {
            mDistToGround = 50f;
        }
    }

    private void UpdateScale()
    {
        Vector3 scale = transform.localScale;
        // The Y scale is set to the ground distance in world units.
        scale.y = mDistToGround;
        transform.localScale = scale;
    }

    private void UpdateTextureOffset()
    {
        Vector2 texOffset = _GhostMat.GetTextureOffset("_MainTex");
        texOffset.y +=_TexOffsetSpeed * Time.deltaTime;
        // Subtracting 1 brings the scrolling offset back to at most 1.
        while (texOffset.y > 1)
            texOffset.y--;
        _GhostMat.SetTextureOffset("_MainTex", texOffset);

        Vector2 texScale = _GhostMat.GetTextureScale("_MainTex");
        // The vertical texture tiling follows the height, so the texture repeats about once per
        // unit of length and keeps the same density as the object stretches.
        texScale.y = mDistToGround;
        _GhostMat.SetTextureScale("_MainTex",texScale);

    }
}
