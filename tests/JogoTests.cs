/*
 * Plays the quiz, score and runner scenes through Anfitriao and checks the screen against the
 * test's database copy and PlayerPrefs. Pergunta and Responde look up the current theme's stored
 * question and right answer by questionRespostas.temaID, so they work whichever theme Start
 * picked. The runner tests rely on the fixed 0.02 s frame, so 50 frames make one second.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class JogoTests : Instalacao
{
    string Pergunta(int n)
    {
        return "Pergunta: " + Consulta("SELECT pergunta" + n + " FROM Temas WHERE id=" + questionRespostas.temaID);
    }

    /// <summary>Presses the button showing the stored right answer to question n, or a wrong one.</summary>
    string Responde(int n, bool certa)
    {
        string correcta = Consulta("SELECT correcta" + n + " FROM Temas WHERE id=" + questionRespostas.temaID);
        // Answer lines look like "2) text": the ")" sits at index 1 and the text starts at index
        // 3. For a wrong answer, the first button not matching the stored answer is taken.
        string botao = Anfitriao.Ecra().Split('\n')
            .First(linha => linha.Length > 3 && linha[1] == ')' && (linha.Substring(3) == correcta) == certa);
        Anfitriao.Executa(botao.Substring(0, 1));
        return Anfitriao.Ecra();
    }

    [Fact]
    public void UmaRondaCertaSomaOsPontosDoTema()
    {
        Anfitriao.Constroi("tema");
        int tema = questionRespostas.temaID;
        // Start is expected to pick one of the five themes.
        Assert.InRange(tema, 1, 5);
        Assert.Contains("Tema: " + Consulta("SELECT nome FROM Temas WHERE id=" + tema), Anfitriao.Ecra());
        Assert.Contains(Pergunta(1), Anfitriao.Ecra());

        for (int n = 1; n < 5; n++)
        {
            string ecra = Responde(n, true);
            Assert.StartsWith("som: Boa", ecra);
            Assert.Contains(Pergunta(n + 1), ecra);
        }
        // Five right answers in a first game store 5 points and 1 game for that theme.
        Assert.Equal("som: Boa\nbolas: certa certa certa certa certa\nAcertaste em 5 respostas!\npontosTema"
            + tema + ": 5\njogosTema" + tema + ": 1", Responde(5, true));
    }

    [Fact]
    public void RespostaErradaForaDoIntervaloEPontosJaGuardados()
    {
        Anfitriao.Constroi("tema");
        int tema = questionRespostas.temaID;
        // The stored values are added to: 7 + 3 right answers = 10 points, and 2 + 1 = 3 games.
        PlayerPrefs.SetInt("pontosTema" + tema, 7);
        PlayerPrefs.SetInt("jogosTema" + tema, 2);

        Responde(1, true);
        Assert.StartsWith("som: Buh\nbolas: certa errada - - -", Responde(2, false));
        // There is no button 7, so no sound and no mark are expected; question 3 is passed over,
        // leaving slot three as "-".
        Anfitriao.Executa("7");
        Assert.StartsWith("bolas: certa errada - - -", Anfitriao.Ecra());
        Assert.Contains(Pergunta(4), Anfitriao.Ecra());
        Responde(4, true);
        Assert.EndsWith("bolas: certa errada - certa certa\nAcertaste em 3 respostas!\npontosTema"
            + tema + ": 10\njogosTema" + tema + ": 3", Responde(5, true));
    }

    [Fact]
    public void PontuacaoMostraOsPontosEUmCliqueMudaDeCena()
    {
        PlayerPrefs.SetInt("pontuacao", 12);
        PlayerPrefs.SetInt("record", 30);
        Anfitriao.Constroi("corrida_final");
        Assert.Equal("pontos: 12\nrecord: 30", Anfitriao.Ecra());
        Anfitriao.Executa("clique");
        Assert.Equal("tema", SceneManager.GetActiveScene().name);

        Anfitriao.Constroi("caderneta");
        Anfitriao.Executa("clique");
        Assert.Equal("Entrada", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PontuacaoSemCliqueOuNoutraCenaFica()
    {
        Anfitriao.Constroi("corrida_final");
        // With no stored keys, both values read as 0.
        Assert.Equal("pontos: 0\nrecord: 0", Anfitriao.Ecra());
        Anfitriao.Executa("");
        Assert.Equal("corrida_final", SceneManager.GetActiveScene().name);

        // The only root is Muda_jogo. After another scene becomes active, a click in its Update is
        // expected to leave that scene in place.
        GameObject muda = SceneManager.GetActiveScene().GetRootGameObjects()[0];
        SceneManager.LoadScene("corrida");
        Input.mouseButtonDown = 0;
        muda.SendMessage("Update");
        Input.mouseButtonDown = -1;
        Assert.Equal("corrida", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void FundoAndaUmCentesimoVezesAVelocidadePorPasso()
    {
        Anfitriao.Constroi("corrida");
        Anfitriao.Executa("1");
        float offset = float.Parse(Anfitriao.Ecra().Split("fundo offset: ")[1], CultureInfo.InvariantCulture);
        // 50 frames × 0.01 × speed 0.5 = 0.25.
        Assert.Equal(50 * 0.01f * 0.5f, offset, 0.0001f);
    }

    [Fact]
    public void UmInimigoNasceEntreOs3EOs5Segundos()
    {
        Anfitriao.Constroi("corrida");
        Anfitriao.Executa("2");
        // No enemy is expected within the first two seconds, so the screen starts with the speed
        // line.
        Assert.StartsWith("speedEnemies: -4", Anfitriao.Ecra());
        Anfitriao.Executa("4");
        // The next four seconds cover the 3 to 5 s spawn time, so exactly one enemy line comes
        // before the speed line.
        string inimigo = Anfitriao.Ecra().Split('\n')[0];
        Assert.Contains(inimigo, new[] { "inimigo: passaro 10 2", "inimigo: pulga 10 -3" });
        Assert.StartsWith("speedEnemies: -4", Anfitriao.Ecra().Split('\n')[1]);
    }

    [Fact]
    public void OsIntervalosEntreInimigosVaoDos3AosCincoSegundos()
    {
        Anfitriao.Constroi("corrida");
        GameObject spawner = SceneManager.GetActiveScene().GetRootGameObjects().First(o => o.name == "spawner");
        List<float> intervalos = new List<float>();
        float decorrido = 0;
        while (intervalos.Count < 30)
        {
            // Only the spawner's Update runs, and each call advances time by one 0.02 s frame.
            spawner.SendMessage("Update");
            decorrido += Time.deltaTime;
            // The test takes currentTime returning to 0 as the mark of a spawn.
            if (spawner.GetComponent<spawnScript>().currentTime == 0)
            {
                intervalos.Add(decorrido);
                decorrido = 0;
            }
        }
        // The top bound allows a few frames past 5 s, and the maximum above 4.9 s shows that
        // intervals reach near the top of the range.
        Assert.All(intervalos, t => Assert.InRange(t, 3f, 5.05f));
        Assert.True(intervalos.Max() > 4.9f);
    }
}
