/*
 * Keeps users' templates and the UsuariosSemDigital users in a SQLite file, one row per user
 * number. Every public method opens its own connection through Abrir and disposes it before
 * returning, so no connection is shared between calls. Reads go through Consultar.
 */
using System;
using System.Collections.Generic;
using System.IO;
using EasyInnerSDK.Entity;
using Mono.Data.Sqlite;

namespace EasyInnerSDK.DAO
{
  /// <summary>
  /// The users' templates in an SQLite file beside the program; the tables are created when missing.
  /// </summary>
  public class DAOUsuariosBio
  {
    /// <summary>
    /// Resolved from the program's base folder, so the working directory does not change which file
    /// is used.
    /// </summary>
    private static readonly string Arquivo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EasyInnerBio.db");

    /// <summary>
    /// The caller owns the open connection and must dispose it. Running CREATE TABLE IF NOT EXISTS
    /// on every open lets any method be the first to use a new file.
    /// </summary>
    private SqliteConnection Abrir()
    {
      SqliteConnection conexao = new SqliteConnection("Data Source=" + Arquivo + ";Version=3");
      conexao.Open();
      using (SqliteCommand comando = new SqliteCommand("CREATE TABLE IF NOT EXISTS Templates (Usuario TEXT PRIMARY KEY, Template01 TEXT, Template02 TEXT); CREATE TABLE IF NOT EXISTS UsuariosSemDigital (Usuario TEXT PRIMARY KEY)", conexao))
      {
        comando.ExecuteNonQuery();
      }
      return conexao;
    }

    /// <summary>
    /// Calls ler once for each row while the reader sits on that row; no rows give an empty list,
    /// never null.
    /// </summary>
    private List<T> Consultar<T>(string sql, Func<SqliteDataReader, T> ler)
    {
      List<T> lista = new List<T>();
      using (SqliteConnection conexao = Abrir())
      using (SqliteCommand comando = new SqliteCommand(sql, conexao))
      using (SqliteDataReader leitor = comando.ExecuteReader())
      {
        while (leitor.Read())
        {
          lista.Add(ler(leitor));
        }
      }
      return lista;
    }

    public List<UsuarioBio> ConsultarUsuariosBio()
    {
      return Consultar("SELECT Usuario, Template01, Template02 FROM Templates ORDER BY Usuario", leitor => new UsuarioBio { Usuario = leitor.GetString(0), TemplateA = leitor.IsDBNull(1) ? null : leitor.GetString(1), TemplateB = leitor.IsDBNull(2) ? null : leitor.GetString(2) });
    }

    public List<UsuarioSemDigital> ConsultarUsuariosSD()
    {
      return Consultar("SELECT Usuario FROM UsuariosSemDigital ORDER BY Usuario", leitor => new UsuarioSemDigital { Usuario = leitor.GetString(0) });
    }

    /// <summary>
    /// Inserts the user's row, or replaces it when the user is already there.
    /// </summary>
    public void GravarUsuarioBio(UsuarioBio usuario)
    {
      using (SqliteConnection conexao = Abrir())
      using (SqliteCommand comando = new SqliteCommand("INSERT OR REPLACE INTO Templates (Usuario, Template01, Template02) VALUES (@usuario, @template01, @template02)", conexao))
      {
        comando.Parameters.AddWithValue("@usuario", usuario.Usuario);
        // A null template goes in as DBNull, is stored as SQL NULL and is read back as null.
        // Because the whole row is replaced, a null here clears a template already stored.
        comando.Parameters.AddWithValue("@template01", (object)usuario.TemplateA ?? DBNull.Value);
        comando.Parameters.AddWithValue("@template02", (object)usuario.TemplateB ?? DBNull.Value);
        comando.ExecuteNonQuery();
      }
    }
  }
}
