/*
 * Runs one five-question multiple-choice round read from a SQLite database and records how it
 * went. Start opens the connection first, then ConsultOne picks a random theme and copies that
 * theme's row into the question, option and answer fields; only after that are the first question
 * and its options written to the UI, so this order must be kept. Each button press reaches
 * resposta, which compares the chosen option's text with the stored correct text, plays a sound,
 * lights an indicator and records the mark, then calls proximaPergunta. The counter idPergunta,
 * going from 1 to 6, ties these together: values 2 to 5 show the next question, and 6 ends the
 * round, shows the score and adds it to per-theme totals in PlayerPrefs.
 */
using UnityEngine;
using Mono.Data.SqliteClient;
using System.Data;
using System.IO;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class questionRespostas : MonoBehaviour
{
    /// <summary>
    /// The two panels are swapped rather than loading a scene: the question panel is active during
    /// the round and the final panel only once idPergunta passes 5.
    /// </summary>
    public GameObject painelPergunta; 
    public GameObject painelFinal;
    public Text fraseFinal;
    /// <summary>
    /// Static, so the drawn theme outlives this component and any instance reads the same value;
    /// ConsultOne overwrites it on every Start and proximaPergunta uses it to choose the
    /// PlayerPrefs keys.
    /// </summary>
    public static int temaID;
    public Text Tema;
    public Text pergunta;
    public Text resposta1;
    public Text resposta2;
    public Text resposta3;
    public Text resposta4;

    //audio
    public AudioSource audio;
    /// <summary>
    /// Boa is played on a correct answer and Buh on a wrong one, both through PlayOneShot, so a new
    /// clip does not cut off one that is still playing.
    /// </summary>
    public AudioClip Boa;
    public AudioClip Buh;


    /// <summary>
    /// Opened once in Connection and closed in OnDestroy; command is created from it once and
    /// reused for the query, and reader is only open while ConsultOne runs.
    /// </summary>
    IDbConnection connection;
    IDbCommand command;
    IDataReader reader;

    //variaveis que guardam info da BD
    public static string nome;
    /// <summary>
    /// Question 1, its four options in button order and the exact text of its correct option,
    /// filled from row columns 2 to 7; the correct answer is stored as text, not as an index, so it
    /// must match one option character for character.
    /// </summary>
    private string pergunta1;
    private string opcao11;
    private string opcao12;
    private string opcao13;
    private string opcao14;
    private string correcta1;

    /// <summary>
    /// Question 2, filled from columns 8 to 13.
    /// </summary>
    private string pergunta2;
    private string opcao21;
    private string opcao22;
    private string opcao23;
    private string opcao24;
    private string correcta2;

    /// <summary>
    /// Question 3, filled from columns 14 to 19.
    /// </summary>
    private string pergunta3;
    private string opcao31;
    private string opcao32;
    private string opcao33;
    private string opcao34;
    private string correcta3;

    /// <summary>
    /// Question 4, filled from columns 20 to 25.
    /// </summary>
    private string pergunta4;
    private string opcao41;
    private string opcao42;
    private string opcao43;
    private string opcao44;
    private string correcta4;

    /// <summary>
    /// Question 5, filled from columns 26 to 31.
    /// </summary>
    private string pergunta5;
    private string opcao51;
    private string opcao52;
    private string opcao53;
    private string opcao54;
    private string correcta5;

        //arrays que guardam as perguntas
        public string[] perguntas; //array que guarda as 5 perguntas
        public string[] opcao1; //array que guarda as 5 opcoes1
        public string[] opcao2; //array que guarda as 5 opcoes2
        public string[] opcao3; //array que guarda as 5 opcoes3
        public string[] opcao4; //array que guarda as 5 opcoes4
        public string[] correctas; //array que guarda as 5 opcoes correctas

        /// <summary>
        /// Number of correct answers this round, raised by one in resposta and added to the theme's
        /// points total at the end; Start does not reset it, so it begins at the value serialized
        /// on the component.
        /// </summary>
        public int certos;

    //idPergunta começa na PERGUNTA 1
    int idPergunta;

    //array com as notas
    public int[] nota = new int[5];
    float questoes; //numero de questoes
    /// <summary>
    /// Each indicator array needs at least five elements, one per question; bolasRespostasCertas
    /// and bolasRespostasErradas are indexed by idPergunta - 1, so question 3 uses element 2.
    /// </summary>
    public GameObject[] bolasRespostas; //array com as bolas de resposta
    public GameObject[] bolasRespostasCertas;
    public GameObject[] bolasRespostasErradas;

    void Start()
    {
        idPergunta = 1; //idPergunta consegue ser 0 mas inicializamos a 1

        //Estabelece a ligação
        Connection();
        //Vai buscar à BD as perguntas de um tema ao acaso
        ConsultOne();
        // Because the array is public its values can come from the Inspector, so each of the five
        // marks is cleared here; resposta later sets an entry to 1 only for a correct answer,
        // leaving 0 for a wrong one.
        for (int i=0; i<5;i++)
        {
            nota[i] = 0;
        }
        // Logs the five marks, which all read 0 at this point.
        print("notas" + nota[0] +" "+ nota[1] +" "+ nota[2] +" "+ nota[3] +" "+ nota[4]);
        questoes = 5;
        // The question panel is shown and the final panel hidden here, so the scene can be saved
        // with either panel active.
        painelFinal.SetActive(false);
        painelPergunta.SetActive(true);
        // Question 1 is shown here because proximaPergunta increments before it displays anything
        // and so only ever fills questions 2 to 5.
        Tema.text = nome;
        pergunta.text = pergunta1; 
        resposta1.text = opcao11;
        resposta2.text = opcao12;
        resposta3.text = opcao13;
        resposta4.text = opcao14;
    }

    /// <summary>
    /// Builds the database path, makes sure the file exists where SQLite can open it, then creates
    /// the shared command and opens the connection.
    /// </summary>
    void Connection()
    {
        string connectionString;
        // On Android the StreamingAssets files are packed inside the APK and cannot be opened as
        // ordinary files, so the database is copied out to persistent storage first.
        if (Application.platform == RuntimePlatform.Android)
        {
            connectionString = Application.persistentDataPath + "/EAgoraDB.db";
            // The copy is made only when no file exists yet; later launches open the existing
            // copy, so a database changed in a newer build takes its place only after that file is
            // removed.
            if (!File.Exists(connectionString))
            {
                // The jar:file URL with "!/assets/" points at an entry inside the APK archive,
                // which WWW can read.
                WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/EAgoraDB.db");
                // The empty loop blocks the main thread until the whole file has been read, so the
                // bytes are complete before they are written.
                while (!loadDB.isDone) { }
                // WriteAllBytes creates the file, and the same path then serves as the connection
                // path.
                File.WriteAllBytes(connectionString, loadDB.bytes);

            }
        }
        else
        {
            // On other platforms the database is opened in place from the StreamingAssets folder
            // under the data path, with no copy made.
            connectionString = Application.dataPath + "/StreamingAssets/EAgoraDB.db";
        }

        // The Mono SQLite provider takes the file path inside a "URI=file:" connection string.
        connection = new SqliteConnection("URI=file:" + connectionString);
        command = connection.CreateCommand();
        // The command can be created before the connection is opened; it only needs an open
        // connection when ConsultOne executes it.
        connection.Open();
    }

    void OnDestroy()
    {
        // Closing here releases the database file when the quiz object is destroyed, for example
        // on a scene change.
        connection.Close();
    }

    /// <summary>
    /// Handles a click on answer button opcao, 1 to 4, for the current question idPergunta. The
    /// twenty branches differ only in which option field and which correct field they compare. A
    /// correct pick plays Boa, shows the question's right-answer indicator, sets its mark to 1 and
    /// counts it. A wrong pick plays Buh and shows the wrong-answer indicator. A value outside 1 to
    /// 4 matches no branch, so nothing is played or marked, yet the call still moves to the next
    /// question.
    /// </summary>
    public void resposta(int opcao)
    {
        //Verificar se resposta é correcta e dar feedback
       
                if (idPergunta == 1)
                {
                    // Button 1 is checked against opcao11 because Start and proximaPergunta put
                    // option 1 of each question into resposta1, option 2 into resposta2, and so
                    // on.
                    if (opcao == 1)
                    {
                        // The C# string == compares contents case-sensitively, so the answer
                        // counts only if the correct column holds exactly this option's text; two
                        // options with the same text would both count as right.
                        if (opcao11 == correcta1)
                        {
                            audio.PlayOneShot(Boa);
                            // For question 1, idPergunta - 1 is 0, which selects the first
                            // indicator and the first mark.
                            bolasRespostasCertas[idPergunta - 1].SetActive(true);
                            // Nothing resets this mark during the round, so it stays 1 until the
                            // next Start.
                            nota[idPergunta - 1] = 1;
                            certos++;
                        }
                        else
                        {
                            // A wrong pick leaves the mark at 0 and certos unchanged.
                            audio.PlayOneShot(Buh);
                            bolasRespostasErradas[idPergunta - 1].SetActive(true);
                        }
                    }
                    else if (opcao == 2)
                    {
                        if (opcao12 == correcta1)
                        {
                            audio.PlayOneShot(Boa);
                            bolasRespostasCertas[idPergunta - 1].SetActive(true);
                            nota[idPergunta - 1] = 1;
                            certos++;
                        }
                        else
                        {
                            audio.PlayOneShot(Buh);
                            bolasRespostasErradas[idPergunta - 1].SetActive(true);
                        }
                    }
                    else if (opcao == 3)
                    {
                        if (opcao13 == correcta1)
                        {
                            audio.PlayOneShot(Boa);
                            bolasRespostasCertas[idPergunta - 1].SetActive(true);
                            nota[idPergunta - 1] = 1;
                            certos++;
                        }
                        else
                        {
                            audio.PlayOneShot(Buh);
                            bolasRespostasErradas[idPergunta - 1].SetActive(true);
                        }
                    }
                    else if (opcao == 4)
                    {
                        if (opcao14 == correcta1)
                        {
                            audio.PlayOneShot(Boa);
                            bolasRespostasCertas[idPergunta - 1].SetActive(true);
                            nota[idPergunta - 1] = 1;
                            certos++;
                        }
                        else
                        {
                            audio.PlayOneShot(Buh);
                            bolasRespostasErradas[idPergunta - 1].SetActive(true);
                        }
                    }
                }
                else if (idPergunta == 2)
                {
                    // Question 2 repeats the same checks against opcao21 to opcao24 and correcta2,
                    // using index 1.
                    if (opcao == 1)
                    {
                        if (opcao21 == correcta2)
                        {
                            audio.PlayOneShot(Boa);
                            bolasRespostasCertas[idPergunta - 1].SetActive(true);
                            nota[idPergunta - 1] = 1;
                            certos++;
                        }
                        else
                        {
                            audio.PlayOneShot(Buh);
                            bolasRespostasErradas[idPergunta - 1].SetActive(true);
                        }
                    }
                    else if (opcao == 2)
                    {
                        if (opcao22 == correcta2)
                        {
                            audio.PlayOneShot(Boa);
                            bolasRespostasCertas[idPergunta - 1].SetActive(true);
                            nota[idPergunta - 1] = 1;
                            certos++;
                        }
                        else
                        {
                            audio.PlayOneShot(Buh);
                            bolasRespostasErradas[idPergunta - 1].SetActive(true);
                        }
                    }
                    else if (opcao == 3)
                    {
                        if (opcao23 == correcta2)
                        {
                            audio.PlayOneShot(Boa);
                            bolasRespostasCertas[idPergunta - 1].SetActive(true);
                            nota[idPergunta - 1] = 1;
                            certos++;
                        }
                        else
                        {
                            audio.PlayOneShot(Buh);
                            bolasRespostasErradas[idPergunta - 1].SetActive(true);
                        }
                    }
                    else if (opcao == 4)
                    {
                        if (opcao24 == correcta2)
                        {
                            audio.PlayOneShot(Boa);
                            bolasRespostasCertas[idPergunta - 1].SetActive(true);
                            nota[idPergunta - 1] = 1;
                            certos++;
                        }
                        else
                        {
                            audio.PlayOneShot(Buh);
                            bolasRespostasErradas[idPergunta - 1].SetActive(true);
                        }
                    }
                }
                else if (idPergunta == 3)
                {
                    if (opcao == 1)
                    {
                        if (opcao31 == correcta3)
                        {
                            audio.PlayOneShot(Boa);
                            bolasRespostasCertas[idPergunta - 1].SetActive(true);
                            nota[idPergunta - 1] = 1;
                            certos++;
                        }
                        else
                        {
                            audio.PlayOneShot(Buh);
                            bolasRespostasErradas[idPergunta - 1].SetActive(true);
                        }
                    }
                    else if (opcao == 2)
                    {
                        if (opcao32 == correcta3)
                        {
                            audio.PlayOneShot(Boa);
                            bolasRespostasCertas[idPergunta - 1].SetActive(true);
                            nota[idPergunta - 1] = 1;
                            certos++;
                        }
                        else
                        {
                            audio.PlayOneShot(Buh);
                            bolasRespostasErradas[idPergunta - 1].SetActive(true);
                        }
                    }
                    else if (opcao == 3)
                    {
                        if (opcao33 == correcta3)
                        {
                            audio.PlayOneShot(Boa);
                            bolasRespostasCertas[idPergunta - 1].SetActive(true);
                            nota[idPergunta - 1] = 1;
                            certos++;
                        }
                        else
                        {
                            audio.PlayOneShot(Buh);
                            bolasRespostasErradas[idPergunta - 1].SetActive(true);
                        }
                    }
                    else if (opcao == 4)
                    {
                        if (opcao34 == correcta3)
                        {
                            audio.PlayOneShot(Boa);
                            bolasRespostasCertas[idPergunta - 1].SetActive(true);
                            nota[idPergunta - 1] = 1;
                            certos++;
                        }
                        else
                        {
                            audio.PlayOneShot(Buh);
                            bolasRespostasErradas[idPergunta - 1].SetActive(true);
                        }
                    }
                }
                else if (idPergunta == 4)
                {
                    if (opcao == 1)
                    {
                        if (opcao41 == correcta4)
                        {
                            audio.PlayOneShot(Boa);
                            bolasRespostasCertas[idPergunta - 1].SetActive(true);
                            nota[idPergunta - 1] = 1;
                            certos++;
                        }
                        else
                        {
                            audio.PlayOneShot(Buh);
                            bolasRespostasErradas[idPergunta - 1].SetActive(true);
                        }
                    }
                    else if (opcao == 2)
                    {
                        if (opcao42 == correcta4)
                        {
                            audio.PlayOneShot(Boa);
                            bolasRespostasCertas[idPergunta - 1].SetActive(true);
                            nota[idPergunta - 1] = 1;
                            certos++;
                        }
                        else
                        {
                            audio.PlayOneShot(Buh);
                            bolasRespostasErradas[idPergunta - 1].SetActive(true);
                        }
                    }
                    else if (opcao == 3)
                    {
                        if (opcao43 == correcta4)
                        {
                            audio.PlayOneShot(Boa);
                            bolasRespostasCertas[idPergunta - 1].SetActive(true);
                            nota[idPergunta - 1] = 1;
                            certos++;
                        }
                        else
                        {
                            audio.PlayOneShot(Buh);
                            bolasRespostasErradas[idPergunta - 1].SetActive(true);
                        }
                    }
                    else if (opcao == 4)
                    {
                        if (opcao44 == correcta4)
                        {
                            audio.PlayOneShot(Boa);
                            bolasRespostasCertas[idPergunta - 1].SetActive(true);
                            nota[idPergunta - 1] = 1;
                            certos++;
                        }
                        else
                        {
                            audio.PlayOneShot(Buh);
                            bolasRespostasErradas[idPergunta - 1].SetActive(true);
                        }
                    }
                }
                else if (idPergunta == 5)
                {
                    // Question 5 uses index 4, the last element of each indicator array and of
                    // nota; after it, proximaPergunta ends the round.
                    if (opcao == 1)
                    {
                        if (opcao51 == correcta5)
                        {
                            audio.PlayOneShot(Boa);
                            bolasRespostasCertas[idPergunta - 1].SetActive(true);
                            nota[idPergunta - 1] = 1;
                            certos++;
                        }
                        else
                        {
                            audio.PlayOneShot(Buh);
                            bolasRespostasErradas[idPergunta - 1].SetActive(true);
                        }
                    }
                    else if (opcao == 2)
                    {
                        if (opcao52 == correcta5)
                        {
                            audio.PlayOneShot(Boa);
                            bolasRespostasCertas[idPergunta - 1].SetActive(true);
                            nota[idPergunta - 1] = 1;
                            certos++;
                        }
                        else
                        {
                            audio.PlayOneShot(Buh);
                            bolasRespostasErradas[idPergunta - 1].SetActive(true);
                        }
                    }
                    else if (opcao == 3)
                    {
                        if (opcao53 == correcta5)
                        {
                            audio.PlayOneShot(Boa);
                            bolasRespostasCertas[idPergunta - 1].SetActive(true);
                            nota[idPergunta - 1] = 1;
                            certos++;
                        }
                        else
                        {
                            audio.PlayOneShot(Buh);
                            bolasRespostasErradas[idPergunta - 1].SetActive(true);
                        }
                    }
                    else if (opcao == 4)
                    {
                        if (opcao54 == correcta5)
                        {
                            audio.PlayOneShot(Boa);
                            bolasRespostasCertas[idPergunta - 1].SetActive(true);
                            nota[idPergunta - 1] = 1;
                            certos++;
                        }
                        else
                        {
                            audio.PlayOneShot(Buh);
                            bolasRespostasErradas[idPergunta - 1].SetActive(true);
                        }
                    }
                }
        // Logs the running total of correct answers to the console.
        print(certos);
        // The round advances after every answer, right or wrong, so each question takes exactly
        // one answer.
        proximaPergunta(); //avancar para a proxima pergunta


    }


    /// <summary>
    /// Moves the round on by one step: it increments idPergunta and then either fills the question
    /// text and the four buttons with the next question's fields or, once past the fifth question,
    /// ends the round. It is called only from resposta.
    /// </summary>
    void proximaPergunta()
    {

        // Incrementing before the checks means the first call goes from 1 to 2; after the fifth
        // answer the value is 6, which falls through to the final branch.
        idPergunta = idPergunta + 1;

        //se id=2, começar pergunta 2 
        if (idPergunta == 2)
        {
            // The options go to the buttons in the same order that resposta uses to compare them,
            // so resposta1 must show opcao21 for button 1 to be scored against it.
            pergunta.text = pergunta2;
            resposta1.text = opcao21;
            resposta2.text = opcao22;
            resposta3.text = opcao23;
            resposta4.text = opcao24;
        }
        else if (idPergunta == 3)
        {
            pergunta.text = pergunta3;
            resposta1.text = opcao31;
            resposta2.text = opcao32;
            resposta3.text = opcao33;
            resposta4.text = opcao34;
        }
        else if (idPergunta == 4)
        {
            pergunta.text = pergunta4;
            resposta1.text = opcao41;
            resposta2.text = opcao42;
            resposta3.text = opcao43;
            resposta4.text = opcao44;
        }
        else if (idPergunta== 5)
        {
            
            // Once question 5 is on screen, answering it makes idPergunta 6 and triggers the final
            // branch.
            pergunta.text = pergunta5;
            resposta1.text = opcao51;
            resposta2.text = opcao52;
            resposta3.text = opcao53;
            resposta4.text = opcao54;

        }
        else //acabou as 5 perguntas
        {
            // Swapping the panels hides the question and its buttons, so no further answers come
            // in through them.
            painelPergunta.SetActive(false);
            painelFinal.SetActive(true);
            // For example, with marks 1, 0, 1, 1, 0 certos is 3 and the text reads "Acertaste em 3
            // respostas!".
            fraseFinal.text = "Acertaste em " + certos + " respostas!";
            // Logs the final five marks, one per question, for checking against the score shown.
            print("notas finais"+ nota[0] + " " + nota[1] + " " + nota[2] + " " + nota[3] + " " + nota[4]);
            print("Acabou");



            // Each theme keeps two totals in PlayerPrefs, "pontosTema" and "jogosTema" followed by
            // its id; GetInt returns 0 for a key not yet set, so a theme's first round starts both
            // totals from zero.
            if (temaID == 1)
            {
                // For example, with pontosTema1 at 7 and certos at 3 the stored points become 10,
                // while jogosTema1 goes from 2 to 3.
                int pontos = PlayerPrefs.GetInt("pontosTema1") + certos;
                PlayerPrefs.SetInt("pontosTema1", pontos);
                int jogos = PlayerPrefs.GetInt("jogosTema1") + 1;
                PlayerPrefs.SetInt("jogosTema1", jogos);
            }
            if (temaID == 2)
            {
                int pontos = PlayerPrefs.GetInt("pontosTema2") + certos;
                PlayerPrefs.SetInt("pontosTema2", pontos);
                int jogos = PlayerPrefs.GetInt("jogosTema2") + 1;
                PlayerPrefs.SetInt("jogosTema2", jogos);
            }
            if (temaID == 3)
            {
                int pontos = PlayerPrefs.GetInt("pontosTema3") + certos;
                PlayerPrefs.SetInt("pontosTema3", pontos);
                int jogos = PlayerPrefs.GetInt("jogosTema3") + 1;
                PlayerPrefs.SetInt("jogosTema3", jogos);
            }

            if (temaID == 4)
            {
                int pontos = PlayerPrefs.GetInt("pontosTema4") + certos;
                PlayerPrefs.SetInt("pontosTema4", pontos);
                int jogos = PlayerPrefs.GetInt("jogosTema4") + 1;
                PlayerPrefs.SetInt("jogosTema4", jogos);
            }
            if (temaID == 5)
            {
                int pontos = PlayerPrefs.GetInt("pontosTema5") + certos;
                PlayerPrefs.SetInt("pontosTema5", pontos);
                int jogos = PlayerPrefs.GetInt("jogosTema5") + 1;
                PlayerPrefs.SetInt("jogosTema5", jogos);
            }
            // This branch and the ones after it, up to id 14, follow the same key pattern with the
            // number written out in full, such as "pontosTema10"; a temaID outside 1 to 14 updates
            // no totals.
            if (temaID == 6)
            {
                int pontos = PlayerPrefs.GetInt("pontosTema6") + certos;
                PlayerPrefs.SetInt("pontosTema6", pontos);
                int jogos = PlayerPrefs.GetInt("jogosTema6") + 1;
                PlayerPrefs.SetInt("jogosTema6", jogos);
            }
            if (temaID == 7)
            {
                int pontos = PlayerPrefs.GetInt("pontosTema7") + certos;
                PlayerPrefs.SetInt("pontosTema7", pontos);
                int jogos = PlayerPrefs.GetInt("jogosTema7") + 1;
                PlayerPrefs.SetInt("jogosTema7", jogos);
            }
            if (temaID == 8)
            {
                int pontos = PlayerPrefs.GetInt("pontosTema8") + certos;
                PlayerPrefs.SetInt("pontosTema8", pontos);
                int jogos = PlayerPrefs.GetInt("jogosTema8") + 1;
                PlayerPrefs.SetInt("jogosTema8", jogos);
            }

            if (temaID == 9)
            {
                int pontos = PlayerPrefs.GetInt("pontosTema9") + certos;
                PlayerPrefs.SetInt("pontosTema9", pontos);
                int jogos = PlayerPrefs.GetInt("jogosTema9") + 1;
                PlayerPrefs.SetInt("jogosTema9", jogos);
            }
            if (temaID == 10)
            {
                int pontos = PlayerPrefs.GetInt("pontosTema10") + certos;
                PlayerPrefs.SetInt("pontosTema10", pontos);
                int jogos = PlayerPrefs.GetInt("jogosTema10") + 1;
                PlayerPrefs.SetInt("jogosTema10", jogos);
            }
            if (temaID == 11)
            {
                int pontos = PlayerPrefs.GetInt("pontosTema11") + certos;
                PlayerPrefs.SetInt("pontosTema11", pontos);
                int jogos = PlayerPrefs.GetInt("jogosTema11") + 1;
                PlayerPrefs.SetInt("jogosTema11", jogos);
            }
            if (temaID == 12)
            {
                int pontos = PlayerPrefs.GetInt("pontosTema12") + certos;
                PlayerPrefs.SetInt("pontosTema12", pontos);
                int jogos = PlayerPrefs.GetInt("jogosTema12") + 1;
                PlayerPrefs.SetInt("jogosTema12", jogos);
            }
            if (temaID == 13)
            {
                int pontos = PlayerPrefs.GetInt("pontosTema13") + certos;
                PlayerPrefs.SetInt("pontosTema13", pontos);
                int jogos = PlayerPrefs.GetInt("jogosTema13") + 1;
                PlayerPrefs.SetInt("jogosTema13", jogos);
            }
            if (temaID == 14)
            {
                int pontos = PlayerPrefs.GetInt("pontosTema14") + certos;
                PlayerPrefs.SetInt("pontosTema14", pontos);
                int jogos = PlayerPrefs.GetInt("jogosTema14") + 1;
                PlayerPrefs.SetInt("jogosTema14", jogos);
            }

        }

    }
  

    /// <summary>
    /// Draws a theme id, runs one query for that row and copies its columns into nome and the
    /// question, option and answer fields. It reuses the command that Connection created, so
    /// Connection must run first.
    /// </summary>
    public void ConsultOne()
    {
        Debug.Log("estou na consulta");
        // The integer overload of Random.Range excludes its upper bound, so the id is 1, 2, 3, 4
        // or 5 with equal chance.
        temaID = Random.Range(1,6);
        // temaID is an int, so the built text is always the fixed query followed by digits, for
        // example "SELECT * from temas where id= 3;".
        string sqlQuery = "SELECT * from temas where id= "+temaID+";" ;
        command.CommandText = sqlQuery;
        // If no row matches, the fields keep their earlier values, and if several rows match, the
        // last one read wins.
        reader = command.ExecuteReader();
        while (reader.Read())
        {

            // Columns are read by position, so the temas table must have at least 32 columns in
            // this order: id, theme name, then five groups of question, four options and correct
            // answer.
            int id = reader.GetInt32(0);
            nome = reader.GetString(1);
            // Question k starts at column 2 + 6 × (k − 1), so question 1 starts at 2, question 3
            // at 14 and question 5 at 26, each followed by its four options and its correct
            // answer.
            pergunta1 = reader.GetString(2);
            opcao11 = reader.GetString(3);
            opcao12 = reader.GetString(4);
            opcao13 = reader.GetString(5);
            opcao14 = reader.GetString(6);
            correcta1 = reader.GetString(7);
            // Question 2's group takes columns 8 to 13, following the six columns of question 1.
            pergunta2 = reader.GetString(8);
            opcao21 = reader.GetString(9);
            opcao22 = reader.GetString(10);
            opcao23 = reader.GetString(11);
            opcao24 = reader.GetString(12);
            correcta2 = reader.GetString(13);

            pergunta3 = reader.GetString(14);
            opcao31 = reader.GetString(15);
            opcao32 = reader.GetString(16);
            opcao33 = reader.GetString(17);
            opcao34 = reader.GetString(18);
            correcta3 = reader.GetString(19);

            pergunta4 = reader.GetString(20);
            opcao41 = reader.GetString(21);
            opcao42 = reader.GetString(22);
            opcao43 = reader.GetString(23);
            opcao44 = reader.GetString(24);
            correcta4 = reader.GetString(25);

            pergunta5 = reader.GetString(26);
            opcao51 = reader.GetString(27);
            opcao52 = reader.GetString(28);
            opcao53 = reader.GetString(29);
            opcao54 = reader.GetString(30);
            // Column 31, the last one read, is question 5's correct answer: 26 + 5.
            correcta5 = reader.GetString(31);





      
        }
        // Closing the reader after every row has been read frees it before the shared command is
        // used again or the connection is closed.
        reader.Close();
  
    }

    /// <summary>
    /// Hides every answer indicator, all five in each of the three arrays, so each array needs
    /// elements 0 to 4 or this throws.
    /// </summary>
    void limpaBolas()
    {
        bolasRespostas[0].SetActive(false);
        bolasRespostas[1].SetActive(false);
        bolasRespostas[2].SetActive(false);
        bolasRespostas[3].SetActive(false);
        bolasRespostas[4].SetActive(false);
        // The right-answer indicators are hidden as well, so a question marked right in a past
        // round shows nothing.
        bolasRespostasCertas[0].SetActive(false);
        bolasRespostasCertas[1].SetActive(false);
        bolasRespostasCertas[2].SetActive(false);
        bolasRespostasCertas[3].SetActive(false);
        bolasRespostasCertas[4].SetActive(false);
        // The wrong-answer indicators are cleared last; the order does not matter because each
        // call only hides its own object.
        bolasRespostasErradas[0].SetActive(false);
        bolasRespostasErradas[1].SetActive(false);
        bolasRespostasErradas[2].SetActive(false);
        bolasRespostasErradas[3].SetActive(false);
        bolasRespostasErradas[4].SetActive(false);
    }
}
