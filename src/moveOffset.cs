/*
 * Scrolls the renderer's main texture horizontally; each physics step adds 0.01 to offset, scaled
 * by velocidade.
 */
using UnityEngine;

public class moveOffset : MonoBehaviour {

    private Material materialActual;
    public float velocidade;
    private float offset;

    void Start()
    {
        materialActual = GetComponent<Renderer>().material;
    }

    void FixedUpdate()
    {
        offset += 0.01f;
        materialActual.SetTextureOffset("_MainTex", new Vector2(offset * velocidade, 0));
    }
}
