using UnityEngine;

public class WaterEffects : MonoBehaviour
{
    public float speed;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0, Time.time * speed));
    }
}
