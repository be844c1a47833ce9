using System;
using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;
using Xunit;

// The stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Gives each test its own copy of the shipped database and its own persistentDataPath.
/// </summary>
public abstract class Instalacao
{
    protected readonly string pasta = Directory.CreateTempSubdirectory().FullName;

    protected string BaseDados { get { return pasta + "/StreamingAssets/EAgoraDB.db"; } }

    protected Instalacao()
    {
        Directory.CreateDirectory(pasta + "/StreamingAssets");
        File.Copy(AppContext.BaseDirectory + "StreamingAssets/EAgoraDB.db", BaseDados);
        Application.platform = RuntimePlatform.LinuxPlayer;
        Application.dataPath = pasta;
        Application.persistentDataPath = pasta + "/persistente";
    }

    protected string Consulta(string sql)
    {
        using (SqliteConnection ligacao = new SqliteConnection("Data Source=" + BaseDados))
        {
            ligacao.Open();
            SqliteCommand comando = ligacao.CreateCommand();
            comando.CommandText = sql;
            return comando.ExecuteScalar()?.ToString();
        }
    }
}
