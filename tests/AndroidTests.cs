/*
 * Checks that on Android the quiz reads its theme from the database inside an APK made from the
 * test's copy, and that edits saved afterwards go to a copy in persistentDataPath.
 */
using System.IO;
using System.IO.Compression;
using UnityEngine;
using Xunit;

public class AndroidTests : Instalacao
{
    [Fact]
    public void OPrimeiroArranqueCopiaABaseDeDadosDoApkEOsSeguintesUsamACopia()
    {
        // Unity packs StreamingAssets into the APK's assets folder.
        string apk = pasta + "/EAgora.apk";
        using (ZipArchive zip = ZipFile.Open(apk, ZipArchiveMode.Create))
        {
            zip.CreateEntryFromFile(BaseDados, "assets/EAgoraDB.db");
        }
        Application.platform = RuntimePlatform.Android;
        Application.dataPath = apk;
        Directory.CreateDirectory(Application.persistentDataPath);

        Anfitriao.Constroi("tema");
        Assert.Contains("Tema: " + Consulta("SELECT nome FROM Temas WHERE id=" + questionRespostas.temaID), Anfitriao.Ecra());
        Assert.True(File.Exists(Application.persistentDataPath + "/EAgoraDB.db"));

        Anfitriao.Constroi("gestPerguntas");
        Anfitriao.Executa("campo txtTema Bichos");
        Anfitriao.Executa("guardar");
        Anfitriao.Constroi("gestPerguntas");
        Assert.Contains("txtTema: Bichos", Anfitriao.Ecra());
        // The copy packed into the APK still holds the old name, so the saved edit went only to
        // the persisted copy.
        Assert.Equal("Animais", Consulta("SELECT nome FROM Temas WHERE id=1"));
    }
}
