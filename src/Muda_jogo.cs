using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows the last score and the record, and on a click moves on to a scene chosen by the active
/// scene.
/// </summary>
public class Muda_jogo : MonoBehaviour {

    public int local;
    public Text pontos;
    public Text record;
	
	// Use this for initialization
	void Start () {
        // GetInt returns 0 when a key has never been saved.
        pontos.text = PlayerPrefs.GetInt("pontuacao").ToString();   //Mostra os pontos e o record no textBox
        record.text = PlayerPrefs.GetInt("record").ToString();
        

    }
	
	// Update is called once per frame
	void Update () {

        // The scene is checked every frame, so one component serves both scenes. Clicks in any
        // other scene are ignored.
        Scene CenaActual = SceneManager.GetActiveScene();   //Carregar por dependencia da cena activa (Necessario no apcanto do jogo)
        string nomeCena = CenaActual.name;    

        switch (nomeCena)
        {
            case "corrida_final":
                    if (Input.GetMouseButtonDown(0))
                    {
                        Debug.Log("estou aqui");
                        SceneManager.LoadScene("tema");
                    }
                break;
 
            case "caderneta":
                if (Input.GetMouseButtonDown(0))
                {
                    SceneManager.LoadScene("Entrada");
                }

                break;
        }
	}
}
