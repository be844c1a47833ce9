/*
 * Drives the game's scripts from the console or from tests. Constroi makes a fresh active scene,
 * creates the objects and components that scene needs, fills the fields a designer would set, and
 * sends Start to every root object. Each scene builder also replaces the two shared delegates:
 * Executa uses the first to turn one text line into frames or button presses, and Ecra uses the
 * second to render what that scene shows as text. Main reads commands until input ends, and when a
 * command makes a script load another scene, it rebuilds that scene by name before printing. Only
 * one scene is driven at a time, and calling Executa or Ecra before any successful Constroi meets
 * a null delegate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part for the game's scripts: builds a scene as its designer would, calls Start,
/// then runs the frame or button that each command line means and tells what the screen shows.
/// </summary>
public static class Anfitriao
{
    /// <summary>
    /// Set by the builder of the scene built last; it interprets one command line for that scene.
    /// </summary>
    static Action<string> comando;
    /// <summary>
    /// Set alongside comando; it renders the current scene's visible state as text.
    /// </summary>
    static Func<string> ecra;

    /// <summary>
    /// dotnet run --project example -- SCENE (tema by default), then one command a line.
    /// </summary>
    public static void Main(string[] args)
    {
        string nome = args.Length > 0 ? args[0] : "tema";
        // Constroi has already made the unknown name the active, empty scene, so the program just
        // stops.
        if (!Constroi(nome))
        {
            Console.WriteLine("cena desconhecida: " + nome);
            return;
        }
        Console.WriteLine(Ecra());
        string linha;
        while ((linha = Console.ReadLine()) != null)
        {
            // LoadScene always creates a new Scene object, so this reference comparison notices
            // any load, even a reload under the same name.
            Scene cena = SceneManager.GetActiveScene();
            Executa(linha);
            if (SceneManager.GetActiveScene() != cena)
            {
                Console.WriteLine("cena: " + SceneManager.GetActiveScene().name);
                // A scene the builders don't know, such as "Entrada", ends the program here.
                if (!Constroi(SceneManager.GetActiveScene().name)) return;
            }
            Console.WriteLine(Ecra());
        }
    }

    /// <summary>
    /// Builds the named scene and calls Start on it; false when it is not one of these scenes.
    /// </summary>
    public static bool Constroi(string nome)
    {
        // Loading first matters because a new GameObject registers itself in whichever scene is
        // active, so every object the builder creates lands in this new scene.
        SceneManager.LoadScene(nome);
        switch (nome)
        {
            case "tema": ConstroiTema(); break;
            case "gestPerguntas": ConstroiGestPerguntas(); break;
            case "corrida": ConstroiCorrida(); break;
            // Both score scenes share one builder; the tests expect Muda_jogo to pick a different
            // next scene for each name.
            case "corrida_final":
            case "caderneta": ConstroiPontuacao(); break;
            // For an unknown name, comando and ecra are left untouched and still belong to the
            // previous scene.
            default: return false;
        }
        // Start goes out only after every field is wired, so the scripts see a complete scene.
        Envia("Start");
        return true;
    }

    public static void Executa(string linha) { comando(linha); }

    public static string Ecra() { return ecra(); }

    /// <summary>
    /// GetRootGameObjects returns an array taken at the time of the call. Objects created while the
    /// loop runs, such as spawned enemies, therefore get the message only from the next call. Child
    /// objects are never reached, because SendMessage only calls the components of the object it is
    /// given.
    /// </summary>
    static void Envia(string metodo)
    {
        foreach (GameObject objecto in SceneManager.GetActiveScene().GetRootGameObjects())
        {
            objecto.SendMessage(metodo);
        }
    }

    /// <summary>
    /// With a parent, the new object is not a root, so Envia never sends it messages. Without a
    /// parent, it is a root of the active scene.
    /// </summary>
    static T Novo<T>(string nome, GameObject pai = null) where T : Component, new()
    {
        GameObject objecto = new GameObject(nome);
        if (pai != null) objecto.transform.SetParent(pai.transform);
        return objecto.AddComponent<T>();
    }

    /// <summary>
    /// Returns five unparented objects named nome1 to nome5, each active or hidden according to
    /// activas.
    /// </summary>
    static GameObject[] Bolas(string nome, bool activas)
    {
        GameObject[] bolas = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            bolas[i] = new GameObject(nome + (i + 1));
            bolas[i].SetActive(activas);
        }
        return bolas;
    }

    /// <summary>
    /// The caption must exist before value is set, because the value setter writes the chosen
    /// option's text into captionText. Setting value to 0 needs at least one option.
    /// </summary>
    static Dropdown NovoDropdown(string nome, params string[] opcoes)
    {
        Dropdown drop = Novo<Dropdown>(nome);
        drop.captionText = Novo<Text>("Label", drop.gameObject);
        foreach (string opcao in opcoes) drop.options.Add(new Dropdown.OptionData { text = opcao });
        drop.value = 0;
        return drop;
    }

    /// <summary>The quiz: a number presses that answer button.</summary>
    static void ConstroiTema()
    {
        questionRespostas quiz = Novo<questionRespostas>("questionRespostas");
        quiz.painelPergunta = new GameObject("painelPergunta");
        quiz.painelFinal = new GameObject("painelFinal");
        quiz.fraseFinal = Novo<Text>("fraseFinal", quiz.painelFinal);
        quiz.Tema = Novo<Text>("Tema", quiz.painelPergunta);
        quiz.pergunta = Novo<Text>("pergunta", quiz.painelPergunta);
        quiz.resposta1 = Novo<Text>("resposta1", quiz.painelPergunta);
        quiz.resposta2 = Novo<Text>("resposta2", quiz.painelPergunta);
        quiz.resposta3 = Novo<Text>("resposta3", quiz.painelPergunta);
        quiz.resposta4 = Novo<Text>("resposta4", quiz.painelPergunta);
        // The AudioSource sits on the quiz's own object; its lastPlayed clip is what ecra reports
        // as the sound.
        quiz.audio = quiz.gameObject.AddComponent<AudioSource>();
        quiz.Boa = new AudioClip { name = "Boa" };
        quiz.Buh = new AudioClip { name = "Buh" };
        // Answer balls start visible and the right and wrong markers start hidden; ecra reads only
        // the markers.
        quiz.bolasRespostas = Bolas("bola", true);
        quiz.bolasRespostasCertas = Bolas("bolaCerta", false);
        quiz.bolasRespostasErradas = Bolas("bolaErrada", false);
        // The array order maps the typed numbers 1 to 4 onto resposta1 to resposta4.
        Text[] respostas = { quiz.resposta1, quiz.resposta2, quiz.resposta3, quiz.resposta4 };

        comando = linha =>
        {
            // Clearing the last clip first means a sound shows only for the command that played
            // it; a line that isn't a number still clears it.
            quiz.audio.lastPlayed = null;
            if (int.TryParse(linha, out int opcao)) quiz.resposta(opcao);
        };
        ecra = () =>
        {
            string texto = quiz.audio.lastPlayed != null ? "som: " + quiz.audio.lastPlayed.name + "\n" : "";
            texto += "bolas:";
            for (int i = 0; i < 5; i++)
            {
                // For each of the five slots, the right marker wins over the wrong one, and "-"
                // means neither is active.
                texto += quiz.bolasRespostasCertas[i].activeSelf ? " certa" : quiz.bolasRespostasErradas[i].activeSelf ? " errada" : " -";
            }
            // Once the final panel is active, the final sentence and this theme's stored score and
            // game count replace the question.
            if (quiz.painelFinal.activeSelf)
            {
                int tema = questionRespostas.temaID;
                return texto + "\n" + quiz.fraseFinal.text
                    + "\npontosTema" + tema + ": " + PlayerPrefs.GetInt("pontosTema" + tema)
                    + "\njogosTema" + tema + ": " + PlayerPrefs.GetInt("jogosTema" + tema);
            }
            texto += "\nTema: " + quiz.Tema.text + "\nPergunta: " + quiz.pergunta.text;
            for (int i = 0; i < 4; i++) texto += "\n" + (i + 1) + ") " + respostas[i].text;
            return texto;
        };
    }

    /// <summary>
    /// The admin screen. Its txt* fields are InputFields and each dropCorrectaN has four options;
    /// the theme dropdown's designer option is "1".
    /// </summary>
    static void ConstroiGestPerguntas()
    {
        GestaoPerguntas gestao = Novo<GestaoPerguntas>("GestaoPerguntas");
        // The same array drives the wiring here and the printing in ecra, so fields print in the
        // order reflection returns them.
        FieldInfo[] campos = typeof(GestaoPerguntas).GetFields();
        foreach (FieldInfo campo in campos)
        {
            // The type check excludes txtMsg, which is a Text; it is wired separately below.
            if (campo.Name.StartsWith("txt") && campo.FieldType == typeof(GameObject))
            {
                campo.SetValue(gestao, Novo<InputField>(campo.Name).gameObject);
            }
            else if (campo.Name.StartsWith("dropCorrecta"))
            {
                // Four options make the right-answer index range from 0 (A) to 3 (D).
                campo.SetValue(gestao, NovoDropdown(campo.Name, "A", "B", "C", "D"));
            }
        }
        // The menu starts with the single option "1"; the tests expect Start to refill it with the
        // themes in the database.
        gestao.dropzinho = NovoDropdown("dropzinho", "1");
        gestao.painel = new GameObject("painel");
        gestao.painelMsg = new GameObject("painelMsg");
        gestao.txtMsg = Novo<Text>("txtMsg", gestao.painelMsg);

        comando = linha =>
        {
            // Splitting into at most three parts keeps spaces inside the value, so "campo txtTema
            // Geografia de Portugal" sets the whole phrase.
            string[] partes = linha.Split(' ', 3);
            switch (partes[0])
            {
                case "tema":
                    // The scene wires the dropdown's onValueChanged to PopulaTudo.
                    gestao.dropzinho.value = gestao.dropzinho.options.FindIndex(o => o.text == partes[1]);
                    gestao.PopulaTudo();
                    break;
                case "campo":
                    // The field is looked up by its name, so any txt field can be set. A line
                    // without a third part clears the field.
                    GameObject objecto = (GameObject)typeof(GestaoPerguntas).GetField(partes[1]).GetValue(gestao);
                    objecto.GetComponent<InputField>().text = partes.Length > 2 ? partes[2] : "";
                    break;
                case "correcta":
                    // "correcta 1 3" sets dropCorrecta1 to option index 3, which is D.
                    Dropdown drop = (Dropdown)typeof(GestaoPerguntas).GetField("dropCorrecta" + partes[1]).GetValue(gestao);
                    drop.value = int.Parse(partes[2]);
                    break;
                case "guardar": gestao.actualizaPergunta(); break;
                case "limpar":
                    if (linha == "limpar todos") gestao.limpaPontosTodos();
                    else gestao.limpaPontosTema();
                    break;
                case "fechar": gestao.fechaMsg(); break;
                case "voltar": gestao.voltar(); break;
                case "utilizadores": gestao.gestaoUtilizadores(); break;
            }
        };
        ecra = () =>
        {
            string texto = "dropzinho: " + string.Join(" ", gestao.dropzinho.options.Select(o => o.text))
                + " (legenda " + gestao.dropzinho.captionText.text + ")";
            foreach (FieldInfo campo in campos)
            {
                object valor = campo.GetValue(gestao);
                if (campo.Name.StartsWith("txt") && valor is GameObject objecto)
                {
                    texto += "\n" + campo.Name + ": " + objecto.GetComponent<InputField>().text;
                }
                else if (campo.Name.StartsWith("dropCorrecta"))
                {
                    texto += "\n" + campo.Name + ": " + ((Dropdown)valor).value;
                }
            }
            // The message shows only while its panel is active, and the fechar command hides it.
            if (gestao.painelMsg.activeSelf) texto += "\nmensagem: " + gestao.txtMsg.text;
            return texto;
        };
    }

    /// <summary>The runner: N runs N seconds of frames of 0.02 s.</summary>
    static void ConstroiCorrida()
    {
        moveOffset fundo = Novo<moveOffset>("fundo");
        fundo.gameObject.AddComponent<Renderer>();
        // With this speed, one second of 50 frames is expected to move the texture offset by 50 ×
        // 0.01 × 0.5 = 0.25.
        fundo.velocidade = 0.5f;
        spawnScript spawner = Novo<spawnScript>("spawner");
        // The tests expect each spawned enemy to take x 10 from this position and y from posA or
        // posB.
        spawner.transform.position = new Vector3(10, 0, 0);
        // Both prefab objects are plain roots of the scene, so they count in the root total taken
        // before each command.
        spawner.passaroPrefab = new GameObject("passaro");
        spawner.pulgaPrefab = new GameObject("pulga");
        spawner.posA = 2;
        spawner.posB = -3;
        // A fixed frame of 0.02 s makes 50 frames per second.
        Time.deltaTime = 0.02f;
        List<GameObject> inimigos = new List<GameObject>();

        comando = linha =>
        {
            // Objects are appended to the scene's list as they are created, so the roots past this
            // count are the ones spawned during this command.
            int antes = SceneManager.GetActiveScene().GetRootGameObjects().Length;
            // "2" runs 100 frames, which is two seconds; a line that is not a whole number makes
            // int.Parse throw.
            for (int i = 0; i < int.Parse(linha) * 50; i++)
            {
                // Within each frame, every root gets Update before any gets FixedUpdate.
                Envia("Update");
                Envia("FixedUpdate");
            }
            // The list is replaced, not extended, so the screen shows only the enemies from the
            // latest command.
            inimigos = SceneManager.GetActiveScene().GetRootGameObjects().Skip(antes).ToList();
        };
        ecra = () =>
            string.Concat(inimigos.Select(o => "inimigo: " + o.name + " " + o.transform.position.x + " " + o.transform.position.y + "\n"))
            + "speedEnemies: " + spawnScript.speedEnemies
            + "\nfundo offset: " + fundo.GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x;
    }

    /// <summary>The score screens: "clique" is a frame in which mouse button 0 went down.</summary>
    static void ConstroiPontuacao()
    {
        Muda_jogo muda = Novo<Muda_jogo>("Muda_jogo");
        muda.pontos = Novo<Text>("pontos");
        muda.record = Novo<Text>("record");

        comando = linha =>
        {
            // The click lasts exactly one Update; any other line runs one frame with no button
            // down.
            Input.mouseButtonDown = linha == "clique" ? 0 : -1;
            Envia("Update");
            Input.mouseButtonDown = -1;
        };
        ecra = () => "pontos: " + muda.pontos.text + "\nrecord: " + muda.record.text;
    }
}
