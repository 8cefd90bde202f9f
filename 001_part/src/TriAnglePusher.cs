using UnityEngine;
[System.Serializable]
public class TriAnglePusher : MonoBehaviour {
    //undeveloped script for the pusher triangle
    public  void Start() {
    }
    public  void Update() {
    }
    /// <summary>
    /// Every collider is moved 0.5 along x, not only the player. It goes right only when strictly
    /// to the right, and a dead-centre hit goes left.
    /// </summary>
    public  void OnCollisionEnter(Collision hit) {
            if (hit.transform.position.x > this.transform.position.x)//player is to the right
            {
                float pos = hit.transform.position.x + 0.5f;
                hit.transform.position = new Vector3(pos, hit.transform.position.y, hit.transform.position.z);
            }else if (hit.transform.position.x == this.transform.position.x)//player is in the center
            {
                float pos = hit.transform.position.x - 0.5f;
                hit.transform.position = new Vector3(pos, hit.transform.position.y, hit.transform.position.z);
            }else if (hit.transform.position.x < this.transform.position.x)//player is to the left
            {
                float pos = hit.transform.position.x - 0.5f;
                hit.transform.position = new Vector3(pos, hit.transform.position.y, hit.transform.position.z);
            }
    }
}
