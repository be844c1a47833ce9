/*
 * Edits one row of the Temas SQLite table through a Unity form: a theme name plus five questions,
 * each with four answers and the text of the correct one. Start opens the database, fills the id
 * dropdown, then loads the row whose id matches the dropdown caption. Row columns go into private
 * string fields, from there into InputFields, and each stored correct answer is matched back to an
 * index in its correct-answer dropdown. Saving runs the reverse path: form text to fields,
 * dropdown index to correct-answer text, then a parameterised UPDATE keyed by the caption. The
 * class also resets PlayerPrefs score counters and shows messages in a panel.
 */
using System.Data;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Mono.Data.SqliteClient;
 
public class GestaoPerguntas : MonoBehaviour {

    //BASE DE DADOS -- Variaveis
    IDbConnection connection;
    IDbCommand command;     
    /// <summary>
    /// Reassigned on each SELECT and closed after its read loop, before the shared command runs
    /// another query.
    /// </summary>
    IDataReader reader;

    public GameObject painel;

	//FORM TUDO -- Variaveis    
    public GameObject txtTema;
    /// <summary>
    /// Options hold the ids read from Temas; the caption text of its child Text is what the code
    /// uses as the current theme id for loading, saving and PlayerPrefs keys.
    /// </summary>
    public Dropdown dropzinho;

    public GameObject txtpergunta1;
    public GameObject txtresposta1A;
    public GameObject txtresposta1B;
    public GameObject txtresposta1C;
    public GameObject txtresposta1D;
	/// <summary>
	/// Each correct-answer dropdown uses index 0 to 3 for answers A to D.
	/// </summary>
	public Dropdown dropCorrecta1;

    public GameObject txtpergunta2;
    public GameObject txtresposta2A;
    public GameObject txtresposta2B;
    public GameObject txtresposta2C;
    public GameObject txtresposta2D;
	public Dropdown dropCorrecta2;

	public GameObject txtpergunta3;
    public GameObject txtresposta3A;
    public GameObject txtresposta3B;
    public GameObject txtresposta3C;
    public GameObject txtresposta3D;
	public Dropdown dropCorrecta3;

	public GameObject txtpergunta4;
    public GameObject txtresposta4A;
    public GameObject txtresposta4B;
    public GameObject txtresposta4C;
    public GameObject txtresposta4D;
	public Dropdown dropCorrecta4;

	public GameObject txtpergunta5;
    public GameObject txtresposta5A;
    public GameObject txtresposta5B;
    public GameObject txtresposta5C;
    public GameObject txtresposta5D;
	public Dropdown dropCorrecta5;

	public GameObject painelMsg;
    public Text txtMsg; 
    
    string id;
    string tema;

    /// <summary>
    /// Each group of six fields mirrors one question in a Temas row: question text, four answers,
    /// then the correct answer stored as text.
    /// </summary>
    string pergunta1;
    string resposta1A;
    string resposta1B;
    string resposta1C;
    string resposta1D;        
    string correcta1;

    string pergunta2;
    string resposta2A;
    string resposta2B;
    string resposta2C;
    string resposta2D;        
    string correcta2;

    string pergunta3;
    string resposta3A;
    string resposta3B;
    string resposta3C;
    string resposta3D;        
    string correcta3;

    string pergunta4;
    string resposta4A;
    string resposta4B;
    string resposta4C;
    string resposta4D;        
    string correcta4;

    string pergunta5;
    string resposta5A;
    string resposta5B;
    string resposta5C;
    string resposta5D;        
    string correcta5;

	/// <summary>
	/// Order matters: the message panel is hidden, the connection opened before any query, and the
	/// dropdown filled before PopulaTudo reads its caption.
	/// </summary>
	void Start()
    {
		fechaMsg();
		Connection();
		DropdownPopula();
		PopulaTudo();
	}
	
	
	void Update () 
	{}


	/// <summary>
	/// Outside Android the database file is used in place under StreamingAssets. On Android that
	/// folder is packed inside the application archive, so the file is fetched through a jar:file
	/// URL and copied once to persistentDataPath; later runs find the copy and keep any edits made
	/// to it.
	/// </summary>
	void Connection()
    {
        string filepath;
        if (Application.platform != RuntimePlatform.Android)
        {
            filepath = Application.dataPath + "/StreamingAssets/EAgoraDB.db";
        }
        else //Está a escrever na versao android
        {
            filepath = Application.persistentDataPath + "/EAgoraDB.db";
            if(!File.Exists(filepath))
            {
                WWW loadDb = new WWW("jar:file://" + Application.dataPath + "!/assets/EAgoraDB.db");
                // Busy-waits on the main thread until the download completes, because loadDb.bytes
                // is only valid once isDone is true.
                do {} while (!loadDb.isDone);

                File.WriteAllBytes(filepath, loadDb.bytes);
            }
        }
        // The command is created once here and reused by every query in the class.
        connection = new SqliteConnection("URI=file:" + filepath);
		command = connection.CreateCommand();
		connection.Open();
	}
	
	
	/// <summary>
	/// Appends a named parameter to the shared command; parameters accumulate until the caller
	/// clears them. A null value is bound as an empty string, so an unset field is saved as ""
	/// rather than NULL.
	/// </summary>
	void AdicionaParametro(string nome, object valor)
	{
		IDbDataParameter parametro = command.CreateParameter();
		parametro.ParameterName = nome;
		parametro.Value = valor ?? "";
		command.Parameters.Add(parametro);
	}

	/// <summary>
	/// Returns the dropdown caption as a long when it parses as an integer, so the id is bound as a
	/// number; otherwise the raw text is bound. Example: caption "3" gives 3L, caption "abc" gives
	/// "abc".
	/// </summary>
	object IdTema()
	{
		string texto = dropzinho.GetComponentInChildren<Text>().text;
		long numero;
		if (long.TryParse(texto, out numero))
		{
			return numero;
		}
		return texto;
	}
	
	
	/// <summary>
	/// Rebuilds the dropdown options from every id in Temas, read as strings from column 0.
	/// </summary>
	public void DropdownPopula()
    {
		string sqlQuery = "SELECT id from Temas;";
		Debug.Log(sqlQuery);        

		command.CommandText = sqlQuery;
		reader = command.ExecuteReader();
		dropzinho.options.Clear();	//Limpar dropdown antes de actualizar

		while (reader.Read())
		{			
            dropzinho.options.Add (new Dropdown.OptionData(){ text = reader.GetString(0)}); 
        }		
		reader.Close();
	}
	
	
	/// <summary>
	/// Loads the row for the current caption into the fields, pushes them to the form, then
	/// rebuilds the dropdown.
	/// </summary>
	public void PopulaTudo()
    {
		command.Parameters.Clear();
		string sqlQuery = "SELECT * from Temas where id=@id";
		AdicionaParametro("@id", IdTema());

		Debug.Log(sqlQuery);
		command.CommandText = sqlQuery;
		reader = command.ExecuteReader();
		// The options are emptied here and refilled at the end by DropdownPopula.
		dropzinho.options.Clear();	//Limpar dropdown antes de actualizar

		// If several rows match, the last one read wins; if none match, the fields keep their
		// previous values and the form is refilled with those.
		while (reader.Read())
		{
			id = dropzinho.GetComponentInChildren<Text>().text;
			// Column indices assume Temas is ordered id, name, then six columns per question;
			// question n starts at 2 + 6*(n-1). Example: question 3 starts at 14 and its correct
			// answer is at 19.
			tema = reader.GetString(1);
			
            pergunta1 = reader.GetString(2);
			resposta1A = reader.GetString(3);
			resposta1B = reader.GetString(4);
			resposta1C = reader.GetString(5);
			resposta1D = reader.GetString(6);			
			correcta1 = reader.GetString(7);

			pergunta2 = reader.GetString(8);
			resposta2A = reader.GetString(9);
			resposta2B = reader.GetString(10);
			resposta2C = reader.GetString(11);
			resposta2D = reader.GetString(12);			
			correcta2 = reader.GetString(13);

			pergunta3 = reader.GetString(14);
			resposta3A = reader.GetString(15);
			resposta3B = reader.GetString(16);
			resposta3C = reader.GetString(17);
			resposta3D = reader.GetString(18);			
			correcta3 = reader.GetString(19);

			pergunta4 = reader.GetString(20);
			resposta4A = reader.GetString(21);
			resposta4B = reader.GetString(22);
			resposta4C = reader.GetString(23);
			resposta4D = reader.GetString(24);			
			correcta4 = reader.GetString(25);

			pergunta5 = reader.GetString(26);
			resposta5A = reader.GetString(27);
			resposta5B = reader.GetString(28);
			resposta5C = reader.GetString(29);
			resposta5D = reader.GetString(30);			
			correcta5 = reader.GetString(31);
			
        }
		// Closed before BDparaForm and DropdownPopula, which reuses the same command for a new
		// reader.
		reader.Close();
		BDparaForm();
		DropdownPopula();
	}
	
	
		
	/// <summary>
	/// Copies the loaded fields into the InputFields, then selects the correct answer in each
	/// dropdown.
	/// </summary>
	public void BDparaForm()
	{
		txtTema.GetComponent<InputField>().text = tema;
		
		txtpergunta1.GetComponent<InputField>().text = pergunta1;
		txtresposta1A.GetComponent<InputField>().text = resposta1A;
		txtresposta1B.GetComponent<InputField>().text = resposta1B;
		txtresposta1C.GetComponent<InputField>().text = resposta1C;
		txtresposta1D.GetComponent<InputField>().text = resposta1D;

		txtpergunta2.GetComponent<InputField>().text = pergunta2;
		txtresposta2A.GetComponent<InputField>().text = resposta2A;
		txtresposta2B.GetComponent<InputField>().text = resposta2B;
		txtresposta2C.GetComponent<InputField>().text = resposta2C;
		txtresposta2D.GetComponent<InputField>().text = resposta2D;

		txtpergunta3.GetComponent<InputField>().text = pergunta3;
		txtresposta3A.GetComponent<InputField>().text = resposta3A;
		txtresposta3B.GetComponent<InputField>().text = resposta3B;
		txtresposta3C.GetComponent<InputField>().text = resposta3C;
		txtresposta3D.GetComponent<InputField>().text = resposta3D;

		txtpergunta4.GetComponent<InputField>().text = pergunta4;
		txtresposta4A.GetComponent<InputField>().text = resposta4A;
		txtresposta4B.GetComponent<InputField>().text = resposta4B;
		txtresposta4C.GetComponent<InputField>().text = resposta4C;
		txtresposta4D.GetComponent<InputField>().text = resposta4D;

		txtpergunta5.GetComponent<InputField>().text = pergunta5;
		txtresposta5A.GetComponent<InputField>().text = resposta5A;
		txtresposta5B.GetComponent<InputField>().text = resposta5B;
		txtresposta5C.GetComponent<InputField>().text = resposta5C;
		txtresposta5D.GetComponent<InputField>().text = resposta5D;

		CorrectaToDropDowns();

	}
	

	/// <summary>
	/// The correct answer is stored as text, so its index is found by comparing it with answers A
	/// to D in order. Example: answers "Lisboa", "Porto", "Faro", "Braga" with correct answer
	/// "Porto" give value 1. The first match wins when two answers share the same text, and when
	/// none match the dropdown keeps its previous value.
	/// </summary>
	public void CorrectaToDropDowns()
	{
		if(correcta1 == resposta1A){
			dropCorrecta1.value = 0;
		}
		else if(correcta1 == resposta1B){
			dropCorrecta1.value = 1;
		}
		else if(correcta1 == resposta1C){
			dropCorrecta1.value = 2;
		}
		else if(correcta1 == resposta1D){
			dropCorrecta1.value = 3;
		}


		if(correcta2 == resposta2A){
			dropCorrecta2.value = 0;
		}
		else if(correcta2 == resposta2B){
			dropCorrecta2.value = 1;
		}
		else if(correcta2 == resposta2C){
			dropCorrecta2.value = 2;
		}
		else if(correcta2 == resposta2D){
			dropCorrecta2.value = 3;
		}


		if(correcta3 == resposta3A){
			dropCorrecta3.value = 0;
		}
		else if(correcta3 == resposta3B){
			dropCorrecta3.value = 1;
		}
		else if(correcta3 == resposta3C){
			dropCorrecta3.value = 2;
		}
		else if(correcta3 == resposta3D){
			dropCorrecta3.value = 3;
		}


		if(correcta4 == resposta4A){
			dropCorrecta4.value = 0;
		}
		else if(correcta4 == resposta4B){
			dropCorrecta4.value = 1;
		}
		else if(correcta4 == resposta4C){
			dropCorrecta4.value = 2;
		}
		else if(correcta4 == resposta4D){
			dropCorrecta4.value = 3;
		}


		if(correcta5 == resposta5A){
			dropCorrecta5.value = 0;
		}
		else if(correcta5 == resposta5B){
			dropCorrecta5.value = 1;
		}
		else if(correcta5 == resposta5C){
			dropCorrecta5.value = 2;
		}
		else if(correcta5 == resposta5D){
			dropCorrecta5.value = 3;
		}
	}





	/// <summary>
	/// Reads the form back into the fields; CorrectaparaBD runs last because it copies answer text
	/// that must already be read from the form.
	/// </summary>
	public void FormparaBD()
	{
		tema = txtTema.GetComponent<InputField>().text;

		pergunta1 = txtpergunta1.GetComponent<InputField>().text;
		resposta1A = txtresposta1A.GetComponent<InputField>().text;
		resposta1B = txtresposta1B.GetComponent<InputField>().text;
		resposta1C = txtresposta1C.GetComponent<InputField>().text;
		resposta1D = txtresposta1D.GetComponent<InputField>().text;		
		
		pergunta2 = txtpergunta2.GetComponent<InputField>().text;
		resposta2A = txtresposta2A.GetComponent<InputField>().text;
		resposta2B = txtresposta2B.GetComponent<InputField>().text;
		resposta2C = txtresposta2C.GetComponent<InputField>().text;
		resposta2D = txtresposta2D.GetComponent<InputField>().text;
		
		pergunta3 = txtpergunta3.GetComponent<InputField>().text;
		resposta3A = txtresposta3A.GetComponent<InputField>().text;
		resposta3B = txtresposta3B.GetComponent<InputField>().text;
		resposta3C = txtresposta3C.GetComponent<InputField>().text;
		resposta3D = txtresposta3D.GetComponent<InputField>().text;
		
		pergunta4 = txtpergunta4.GetComponent<InputField>().text;
		resposta4A = txtresposta4A.GetComponent<InputField>().text;
		resposta4B = txtresposta4B.GetComponent<InputField>().text;
		resposta4C = txtresposta4C.GetComponent<InputField>().text;
		resposta4D = txtresposta4D.GetComponent<InputField>().text;
		
		pergunta5 = txtpergunta5.GetComponent<InputField>().text;
		resposta5A = txtresposta5A.GetComponent<InputField>().text;
		resposta5B = txtresposta5B.GetComponent<InputField>().text;
		resposta5C = txtresposta5C.GetComponent<InputField>().text;
		resposta5D = txtresposta5D.GetComponent<InputField>().text;
		
		CorrectaparaBD();
	}

	/// <summary>
	/// Turns each dropdown index back into the matching answer text. Example: dropCorrecta2.value 2
	/// sets correcta2 to resposta2C. An index outside 0 to 3 leaves the previous correct answer
	/// unchanged.
	/// </summary>
	public void CorrectaparaBD()
	{
		if(dropCorrecta1.value == 0){
			correcta1 = resposta1A;
		}
		else if(dropCorrecta1.value == 1){
			correcta1 = resposta1B;
		}
		else if(dropCorrecta1.value == 2){
			correcta1 = resposta1C;
		}
		else if(dropCorrecta1.value == 3){
			correcta1 = resposta1D;
		}


		if(dropCorrecta2.value == 0){
			correcta2 = resposta2A;
		}
		else if(dropCorrecta2.value == 1){
			correcta2 = resposta2B;
		}
		else if(dropCorrecta2.value == 2){
			correcta2 = resposta2C;
		}
		else if(dropCorrecta2.value == 3){
			correcta2 = resposta2D;
		}

		
		if(dropCorrecta3.value == 0){
			correcta3 = resposta3A;
		}
		else if(dropCorrecta3.value == 1){
			correcta3 = resposta3B;
		}
		else if(dropCorrecta3.value == 2){
			correcta3 = resposta3C;
		}
		else if(dropCorrecta3.value == 3){
			correcta3 = resposta3D;
		}

		
		if(dropCorrecta4.value == 0){
			correcta4 = resposta4A;
		}
		else if(dropCorrecta4.value == 1){
			correcta4 = resposta4B;
		}
		else if(dropCorrecta4.value == 2){
			correcta4 = resposta4C;
		}
		else if(dropCorrecta4.value == 3){
			correcta4 = resposta4D;
		}

		
		if(dropCorrecta5.value == 0){
			correcta5 = resposta5A;
		}
		else if(dropCorrecta5.value == 1){
			correcta5 = resposta5B;
		}
		else if(dropCorrecta5.value == 2){
			correcta5 = resposta5C;
		}
		else if(dropCorrecta5.value == 3){
			correcta5 = resposta5D;
		}
	}

	public void actualizaPergunta()
	{
		FormparaBD();
		CorrectaparaBD();
		//Update na db
				command.Parameters.Clear();
				// Column opcaoNM holds option M (1 to 4, for A to D) of question N; values are
				// bound as parameters, so text containing quotes is stored as written.
				string sqlQuery = "Update Temas SET " +
				"nome= @tema, " +
                "pergunta1=@pergunta1" +
                ", opcao11=@resposta1A" + 
                ", opcao12=@resposta1B" +
                ", opcao13 = @resposta1C" +
                ", opcao14=@resposta1D" +
                ", correcta1=@correcta1" +
                ",pergunta2=@pergunta2" + 
                ", opcao21=@resposta2A" + 
                ", opcao22=@resposta2B" +
                ", opcao23 = @resposta2C" +
                ", opcao24=@resposta2D" +
                ", correcta2=@correcta2" +
                ",pergunta3=@pergunta3" + 
                ", opcao31=@resposta3A" + 
                ", opcao32=@resposta3B" +
                ", opcao33 = @resposta3C" +
                ", opcao34=@resposta3D" +
                ", correcta3=@correcta3" +
                ",pergunta4=@pergunta4" + 
                ", opcao41=@resposta4A" + 
                ", opcao42=@resposta4B" +
                ", opcao43 = @resposta4C" +
                ", opcao44=@resposta4D" +
                ", correcta4=@correcta4" +
                ",pergunta5=@pergunta5" + 
                ", opcao51=@resposta5A" + 
                ", opcao52=@resposta5B" +
                ", opcao53 = @resposta5C" +
                ", opcao54=@resposta5D" +
                ", correcta5=@correcta5" +
				" where id=@id";

				AdicionaParametro("@tema", tema);
				AdicionaParametro("@pergunta1", pergunta1);
				AdicionaParametro("@resposta1A", resposta1A);
				AdicionaParametro("@resposta1B", resposta1B);
				AdicionaParametro("@resposta1C", resposta1C);
				AdicionaParametro("@resposta1D", resposta1D);
				AdicionaParametro("@correcta1", correcta1);
				AdicionaParametro("@pergunta2", pergunta2);
				AdicionaParametro("@resposta2A", resposta2A);
				AdicionaParametro("@resposta2B", resposta2B);
				AdicionaParametro("@resposta2C", resposta2C);
				AdicionaParametro("@resposta2D", resposta2D);
				AdicionaParametro("@correcta2", correcta2);
				AdicionaParametro("@pergunta3", pergunta3);
				AdicionaParametro("@resposta3A", resposta3A);
				AdicionaParametro("@resposta3B", resposta3B);
				AdicionaParametro("@resposta3C", resposta3C);
				AdicionaParametro("@resposta3D", resposta3D);
				AdicionaParametro("@correcta3", correcta3);
				AdicionaParametro("@pergunta4", pergunta4);
				AdicionaParametro("@resposta4A", resposta4A);
				AdicionaParametro("@resposta4B", resposta4B);
				AdicionaParametro("@resposta4C", resposta4C);
				AdicionaParametro("@resposta4D", resposta4D);
				AdicionaParametro("@correcta4", correcta4);
				AdicionaParametro("@pergunta5", pergunta5);
				AdicionaParametro("@resposta5A", resposta5A);
				AdicionaParametro("@resposta5B", resposta5B);
				AdicionaParametro("@resposta5C", resposta5C);
				AdicionaParametro("@resposta5D", resposta5D);
				AdicionaParametro("@correcta5", correcta5);
				// The id is taken from the dropdown caption at save time, so the row written is
				// whichever theme the dropdown shows at that moment.
				AdicionaParametro("@id", IdTema());
								
				Debug.Log(sqlQuery); 
				command.CommandText = sqlQuery;
				// The confirmation message below is shown whatever number of rows the update
				// changed.
				command.ExecuteNonQuery();
				mensagem("Os dados do tema foram actualizados.");
	}


	public void voltar()
	{
		SceneManager.LoadScene("Entrada");
	}

	public void gestaoUtilizadores()
	{
		SceneManager.LoadScene("gestUtilizadores");
	}

	/// <summary>
	/// Keys are a prefix plus the dropdown caption. Example: caption "4" resets "pontosTema4" and
	/// "jogosTema4", the same keys limpaPontosTodos clears for theme 4.
	/// </summary>
	public void limpaPontosTema()
	{
		PlayerPrefs.SetInt("pontosTema" + dropzinho.GetComponentInChildren<Text>().text, 0);
		PlayerPrefs.SetInt("jogosTema" + dropzinho.GetComponentInChildren<Text>().text, 0);

		mensagem("As pontuações referentes ao tema actual foram apagados.");
	}

	/// <summary>
	/// Resets the score and game counters for theme ids 1 to 14 only; keys for any other id keep
	/// their values.
	/// </summary>
	public void limpaPontosTodos()
	{
		PlayerPrefs.SetInt("pontosTema1", 0);
		PlayerPrefs.SetInt("jogosTema1", 0);
		
		PlayerPrefs.SetInt("pontosTema2", 0);
		PlayerPrefs.SetInt("jogosTema2", 0);
		
		PlayerPrefs.SetInt("pontosTema3", 0);
		PlayerPrefs.SetInt("jogosTema3", 0);
		
		PlayerPrefs.SetInt("pontosTema4", 0);
		PlayerPrefs.SetInt("jogosTema4", 0);
		
		PlayerPrefs.SetInt("pontosTema5", 0);
		PlayerPrefs.SetInt("jogosTema5", 0);
		
		PlayerPrefs.SetInt("pontosTema6", 0);
		PlayerPrefs.SetInt("jogosTema6", 0);
		
		PlayerPrefs.SetInt("pontosTema7", 0);
		PlayerPrefs.SetInt("jogosTema7", 0);
		
		PlayerPrefs.SetInt("pontosTema8", 0);
		PlayerPrefs.SetInt("jogosTema8", 0);
		
		PlayerPrefs.SetInt("pontosTema9", 0);
		PlayerPrefs.SetInt("jogosTema9", 0);
		
		PlayerPrefs.SetInt("pontosTema10", 0);
		PlayerPrefs.SetInt("jogosTema10", 0);
		
		PlayerPrefs.SetInt("pontosTema11", 0);
		PlayerPrefs.SetInt("jogosTema11", 0);
		
		PlayerPrefs.SetInt("pontosTema12", 0);
		PlayerPrefs.SetInt("jogosTema12", 0);
		
		PlayerPrefs.SetInt("pontosTema13", 0);
		PlayerPrefs.SetInt("jogosTema13", 0);
		
		PlayerPrefs.SetInt("pontosTema14", 0);
		PlayerPrefs.SetInt("jogosTema14", 0);

		mensagem("Todas as pontuações foram apagadas");
	}

	/// <summary>
	/// Hides the message panel; mensagem shows it again.
	/// </summary>
	public void fechaMsg()
	{
		painelMsg.SetActive(false);
	}

	/// <summary>
	/// Shows the message panel with the given text, which stays visible until fechaMsg runs.
	/// </summary>
	public void mensagem(string msg)
	{
		painelMsg.SetActive(true);
		txtMsg.text = msg;
	}

}
