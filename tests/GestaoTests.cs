/*
 * Drives the admin scene through Anfitriao's commands and checks the screen against the test's
 * database copy and PlayerPrefs. The tests cover the theme menu and form contents, picking a theme
 * by caption, saving edits, clearing scores, and the two buttons that leave the scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GestaoTests : Instalacao
{
    /// <summary>
    /// Returns the right-answer option index of each question as text, in the order the screen
    /// prints the dropCorrecta fields.
    /// </summary>
    static string[] Correctas()
    {
        return Anfitriao.Ecra().Split('\n').Where(l => l.StartsWith("dropCorrecta")).Select(l => l.Split(": ")[1]).ToArray();
    }

    [Fact]
    public void OMenuListaOsTemasEOFormularioMostraOEscolhido()
    {
        Anfitriao.Constroi("gestPerguntas");
        Assert.StartsWith("dropzinho: 1 2 3 4 5 (legenda 1)\ntxtTema: Animais\ntxtpergunta1: Qual é o maior animal do mundo?"
            + "\ntxtresposta1A: Elefante\ntxtresposta1B: Baleia-azul", Anfitriao.Ecra());
        // Theme 1's right answers as option indexes, where 0 is A and 3 is D.
        Assert.Equal(new[] { "1", "2", "0", "3", "1" }, Correctas());

        Anfitriao.Executa("tema 3");
        Assert.Contains("(legenda 3)\ntxtTema: Matemática", Anfitriao.Ecra());
        Assert.Contains("txtpergunta5: Quanto é metade de 8?", Anfitriao.Ecra());
        Assert.Equal(new[] { "1", "0", "3", "1", "2" }, Correctas());
    }

    [Fact]
    public void UmaLegendaQueNaoNomeiaUmTemaDeixaOFormulario()
    {
        Anfitriao.Constroi("gestPerguntas");
        // The theme is deleted after Start, so "2" is still in the menu when "tema 2" picks it.
        Consulta("DELETE FROM Temas WHERE id=2");
        Anfitriao.Executa("tema 2");
        // The refilled menu drops 2 while the caption keeps it, and the form stays on theme 1.
        Assert.StartsWith("dropzinho: 1 3 4 5 (legenda 2)\ntxtTema: Animais\ntxtpergunta1: Qual é o maior animal do mundo?", Anfitriao.Ecra());
    }

    [Fact]
    public void GuardarEscreveOTemaEditado()
    {
        Anfitriao.Constroi("gestPerguntas");
        Anfitriao.Executa("tema 2");
        Anfitriao.Executa("campo txtTema Geografia de Portugal");
        Anfitriao.Executa("campo txtpergunta1 Qual é a capital do país?");
        Anfitriao.Executa("campo txtresposta1D Lisboa!");
        // Picking D makes its text, "Lisboa!", the value stored in correcta1, so the column holds
        // the answer's text rather than its index.
        Anfitriao.Executa("correcta 1 3");
        Anfitriao.Executa("guardar");
        Assert.EndsWith("mensagem: Os dados do tema foram actualizados.", Anfitriao.Ecra());
        Assert.Equal("Lisboa!", Consulta("SELECT correcta1 FROM Temas WHERE id=2"));

        Anfitriao.Constroi("gestPerguntas");
        Anfitriao.Executa("tema 2");
        Assert.Contains("txtTema: Geografia de Portugal\ntxtpergunta1: Qual é a capital do país?", Anfitriao.Ecra());
        Assert.Contains("txtresposta1D: Lisboa!\ndropCorrecta1: 3", Anfitriao.Ecra());
    }

    [Fact]
    public void AOpcaoCertaEditadaEUmCampoVazioSaoGuardados()
    {
        Anfitriao.Constroi("gestPerguntas");
        // Renaming the right answer B stores the new text as correcta1, and "campo" with no value
        // clears pergunta2.
        Anfitriao.Executa("campo txtresposta1B Baleia azul");
        Anfitriao.Executa("campo txtpergunta2");
        Anfitriao.Executa("guardar");
        Assert.Equal("Baleia azul", Consulta("SELECT correcta1 FROM Temas WHERE id=1"));
        Assert.Equal("", Consulta("SELECT pergunta2 FROM Temas WHERE id=1"));

        Anfitriao.Constroi("gestPerguntas");
        // After a reload the indexes are unchanged, so the right option is found again from the
        // edited text.
        Assert.Equal(new[] { "1", "2", "0", "3", "1" }, Correctas());
    }

    [Fact]
    public void LimparZeraOsPontosEFecharEscondeAMensagem()
    {
        PlayerPrefs.SetInt("pontosTema3", 4);
        PlayerPrefs.SetInt("jogosTema3", 1);
        PlayerPrefs.SetInt("pontosTema14", 5);
        PlayerPrefs.SetInt("jogosTema14", 2);
        Anfitriao.Constroi("gestPerguntas");
        Anfitriao.Executa("tema 3");
        Anfitriao.Executa("limpar");
        Assert.EndsWith("mensagem: As pontuações referentes ao tema actual foram apagados.", Anfitriao.Ecra());
        Assert.Equal(new[] { 0, 0, 5 }, new[] { PlayerPrefs.GetInt("pontosTema3"), PlayerPrefs.GetInt("jogosTema3"), PlayerPrefs.GetInt("pontosTema14") });

        Anfitriao.Executa("fechar");
        Assert.DoesNotContain("mensagem", Anfitriao.Ecra());
        Anfitriao.Executa("limpar todos");
        Assert.EndsWith("mensagem: Todas as pontuações foram apagadas", Anfitriao.Ecra());
        Assert.Equal(new[] { 0, 0 }, new[] { PlayerPrefs.GetInt("pontosTema14"), PlayerPrefs.GetInt("jogosTema14") });
    }

    [Fact]
    public void VoltarEUtilizadoresMudamDeCena()
    {
        Anfitriao.Constroi("gestPerguntas");
        Anfitriao.Executa("voltar");
        // "Entrada" is not one of the scenes Constroi builds.
        Assert.Equal("Entrada", SceneManager.GetActiveScene().name);

        Anfitriao.Constroi("gestPerguntas");
        Anfitriao.Executa("utilizadores");
        Assert.Equal("gestUtilizadores", SceneManager.GetActiveScene().name);
    }
}
