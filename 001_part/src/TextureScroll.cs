/*
 * Plays a sprite-sheet animation by moving the material's main texture offset one tile at a time,
 * looping through every tile of the grid.
 */
using UnityEngine;
[System.Serializable]
public class TextureScroll : MonoBehaviour {
    //used to animate character (undeveloped currently)
    public int uvAnimationTileX;
    public int uvAnimationTileY;
    public float framesPerSecond;
    public TextureScroll() {
        this.uvAnimationTileX = 24;
        this.uvAnimationTileY = 1;
        this.framesPerSecond = 10;
    }
    public  void Update() {
        // With the defaults (24 by 1 tiles, 10 frames per second) at Time.time 3.05, index 30
        // wraps to 6, which gives offset (0.25, 0). Rows are counted down from the top.
        int index = (int)(Time.time * this.framesPerSecond);
        index = index % (this.uvAnimationTileX * this.uvAnimationTileY);
        Vector2 size = new Vector2((1.0f / this.uvAnimationTileX), (1.0f / this.uvAnimationTileY));
        int uIndex = index % this.uvAnimationTileX;
        int vIndex = index / this.uvAnimationTileX;
        Vector2 offset = new Vector2((uIndex * size.x), 1.0f - size.y - (vIndex * size.y));
        GetComponent<Renderer>().material.SetTextureOffset("_MainTex", offset);
    }
}
