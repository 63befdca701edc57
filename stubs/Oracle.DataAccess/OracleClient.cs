// 代役（stand-in）：Oracle Data Provider for .NET（Oracle.DataAccess.dll, ODP.NET）と Oracle サーバーの代わり。
// NeoDb が呼ぶメンバーだけを持ち、処理は NuGet パッケージ MySqlConnector を通して MariaDB に渡す。
// 接続ごとに sql_mode=ORACLE（バックスラッシュはエスケープにしない）にし、:NAME 形式のパラメータを結び、
// エラー番号を Oracle の番号（1017, 54, 3113, 3114）に置き換える。
// Data Source はこのマシン上の MariaDB のデータベース名。ホストは環境変数 ORACLE_STANDIN_HOST（既定 localhost）。
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace Oracle.DataAccess.Client
{
    /// <summary>
    /// パラメータの型（NeoDb が使うものだけ）
    /// </summary>
    public enum OracleDbType
    {
        Char,
        Date,
    }

    /// <summary>
    /// DB接続（MariaDB の接続を包む）
    /// </summary>
    public sealed class OracleConnection : IDisposable
    {
        /// <summary>
        /// MariaDB に無い Oracle の関数・辞書ビューを、接続先データベースに用意する SQL
        /// </summary>
        private static readonly string[] _strOracleSql =
        {
            "CREATE VIEW IF NOT EXISTS USER_TAB_COLUMNS AS SELECT UPPER(TABLE_NAME) AS TABLE_NAME, UPPER(COLUMN_NAME) AS COLUMN_NAME,"
                + " UPPER(DATA_TYPE) AS DATA_TYPE, ORDINAL_POSITION AS COLUMN_ID FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE()",
            "CREATE FUNCTION IF NOT EXISTS TO_DATE(strText VARCHAR(64), strFormat VARCHAR(64)) RETURNS DATETIME DETERMINISTIC"
                + " RETURN STR_TO_DATE(strText, REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(strFormat),"
                + " 'YYYY', '%Y'), 'MM', '%m'), 'DD', '%d'), 'HH24', '%H'), 'MI', '%i'), 'SS', '%s'))",
            "CREATE FUNCTION IF NOT EXISTS TRUNC(dtmValue DATETIME, strFormat VARCHAR(8)) RETURNS DATETIME DETERMINISTIC"
                + " RETURN CAST(DATE(dtmValue) AS DATETIME)",
        };

        /// <summary>
        /// 関数・ビューを用意済みのデータベース
        /// </summary>
        private static readonly HashSet<string> _setPrepared = new HashSet<string>();

        internal MySqlConnection _cnn;

        public string ConnectionString { get; set; }

        public ConnectionState State
        {
            get { return _cnn == null ? ConnectionState.Closed : _cnn.State; }
        }

        /// <summary>
        /// "User Id=..; Password=..; Data Source=.." で MariaDB に接続し、sql_mode=ORACLE にする
        /// </summary>
        public void Open()
        {
            var csbOracle = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            var csb = new MySqlConnectionStringBuilder();
            csb.Server = Environment.GetEnvironmentVariable("ORACLE_STANDIN_HOST") ?? "localhost";
            csb.Database = Convert.ToString(csbOracle["Data Source"]);
            csb.UserID = Convert.ToString(csbOracle["User Id"]);
            csb.Password = Convert.ToString(csbOracle["Password"]);
            csb.SslMode = MySqlSslMode.None;
            csb.AutoEnlist = false;
            csb.IgnoreCommandTransaction = true;
            csb.NoBackslashEscapes = true;
            try
            {
                if (_cnn == null)
                {
                    _cnn = new MySqlConnection();
                }
                _cnn.ConnectionString = csb.ConnectionString;
                _cnn.Open();
                lock (_setPrepared)
                {
                    if (!_setPrepared.Contains(csb.Database))
                    {
                        foreach (string strSql in _strOracleSql)
                        {
                            using (var cmd = new MySqlCommand(strSql, _cnn))
                            {
                                cmd.ExecuteNonQuery();
                            }
                        }
                        _setPrepared.Add(csb.Database);
                    }
                }
                using (var cmd = new MySqlCommand("SET SESSION sql_mode = 'ORACLE,NO_BACKSLASH_ESCAPES'", _cnn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (MySqlException ex)
            {
                throw new OracleException(ex);
            }
        }

        public void Close()
        {
            if (_cnn != null)
            {
                _cnn.Close();
            }
        }

        public void Dispose()
        {
            if (_cnn != null)
            {
                _cnn.Dispose();
                _cnn = null;
            }
        }

        /// <summary>
        /// トランザクションを開始（以後のコマンドは接続のトランザクションで動く）
        /// </summary>
        public OracleTransaction BeginTransaction()
        {
            try
            {
                return new OracleTransaction(_cnn.BeginTransaction());
            }
            catch (MySqlException ex)
            {
                throw new OracleException(ex);
            }
        }
    }

    /// <summary>
    /// トランザクション
    /// </summary>
    public sealed class OracleTransaction : IDisposable
    {
        private MySqlTransaction _tran;

        internal OracleTransaction(MySqlTransaction tran)
        {
            _tran = tran;
        }

        public void Commit()
        {
            try
            {
                _tran.Commit();
            }
            catch (MySqlException ex)
            {
                throw new OracleException(ex);
            }
        }

        public void Rollback()
        {
            try
            {
                _tran.Rollback();
            }
            catch (MySqlException ex)
            {
                throw new OracleException(ex);
            }
        }

        public void Dispose()
        {
            _tran.Dispose();
        }
    }

    /// <summary>
    /// SQLコマンド
    /// </summary>
    public sealed class OracleCommand : IDisposable
    {
        /// <summary>
        /// MariaDB に無い MAX(列) keep (dense_rank first order by 列 desc)：並べた先頭の値を取る形に置き換える
        /// </summary>
        private static readonly Regex _regKeepFirst = new Regex(
            @"(?:MAX|MIN)\((\w+)\)\s*keep\s*\(\s*dense_rank\s+first\s+order\s+by\s+(\w+(?:\s+(?:asc|desc))?)\s*\)", RegexOptions.IgnoreCase);

        public OracleCommand()
        {
            Parameters = new OracleParameterCollection();
        }

        public OracleCommand(string strSql, OracleConnection cnn) : this()
        {
            CommandText = strSql;
            Connection = cnn;
        }

        public string CommandText { get; set; }

        public OracleConnection Connection { get; set; }

        /// <summary>
        /// true:パラメータを名前で結ぶ false:SQL中の出現順に結ぶ（ODP.NETの既定）
        /// </summary>
        public bool BindByName { get; set; }

        public OracleParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            try
            {
                using (MySqlCommand cmd = CreateCommand())
                {
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (MySqlException ex)
            {
                throw new OracleException(ex);
            }
        }

        /// <summary>
        /// 結果を全て読み込んだリーダーを返す（Oracleと同じく、読み込み中に同じ接続で別のコマンドを実行できる）
        /// </summary>
        public OracleDataReader ExecuteReader()
        {
            var lstRows = new List<object[]>();
            try
            {
                using (MySqlCommand cmd = CreateCommand())
                using (MySqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var objRow = new object[reader.FieldCount];
                        reader.GetValues(objRow);
                        lstRows.Add(objRow);
                    }
                }
            }
            catch (MySqlException ex)
            {
                throw new OracleException(ex);
            }
            return new OracleDataReader(lstRows);
        }

        /// <summary>
        /// Does nothing in this stub, while ODP.NET's OracleCommand.Dispose releases the command's
        /// resources.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// :NAME を MariaDB の @NAME（名前で結ぶ）または @p0,@p1..（出現順）に置き換えたコマンドを作る
        /// </summary>
        private MySqlCommand CreateCommand()
        {
            var sb = new StringBuilder();
            string strSql = CommandText;
            char chQuote = '\0';
            int nPos = 0;
            for (int i = 0; i < strSql.Length; i++)
            {
                char ch = strSql[i];
                if (chQuote != '\0' || ch == '\'' || ch == '"')
                {
                    // 文字列・引用符付きの名前の中はそのまま
                    chQuote = chQuote == '\0' ? ch : (ch == chQuote ? '\0' : chQuote);
                    sb.Append(ch);
                    continue;
                }
                if (ch == ':' && i + 1 < strSql.Length && (char.IsLetter(strSql[i + 1]) || strSql[i + 1] == '_'))
                {
                    int j = i + 1;
                    while (j < strSql.Length && (char.IsLetterOrDigit(strSql[j]) || strSql[j] == '_'))
                    {
                        j++;
                    }
                    sb.Append(BindByName ? "@" + strSql.Substring(i + 1, j - i - 1) : "@p" + nPos++);
                    i = j - 1;
                    continue;
                }
                sb.Append(ch);
            }

            if (Connection._cnn == null || Connection._cnn.State != ConnectionState.Open)
            {
                // ODP.NET throws InvalidOperationException when a command runs on a connection
                // that is not open; this stub throws OracleException with number 3114 instead.
                throw new OracleException(3114, "ORA-03114: not connected to ORACLE");
            }
            // Unlike Oracle's KEEP, which returns the column's own value and type, the rewrite
            // casts the first value in the given order to INT, so only integer columns come back
            // correctly; the MAX or MIN around it is dropped rather than applied to ties.
            string strMariaSql = _regKeepFirst.Replace(sb.ToString(), "CAST(SUBSTRING_INDEX(GROUP_CONCAT($1 ORDER BY $2), ',', 1) AS INT)");
            var cmd = new MySqlCommand(strMariaSql, Connection._cnn);
            for (int i = 0; i < Parameters.Count; i++)
            {
                OracleParameter param = Parameters[i];
                object objValue = param.Value;
                // Oracleでは空文字列はNULL
                if (objValue == null || (objValue is string && ((string)objValue).Length == 0))
                {
                    objValue = DBNull.Value;
                }
                cmd.Parameters.AddWithValue(BindByName ? "@" + param.ParameterName.TrimStart(':') : "@p" + i, objValue);
            }
            return cmd;
        }
    }

    /// <summary>
    /// パラメータ
    /// </summary>
    public sealed class OracleParameter
    {
        public OracleParameter(string strName, object objValue)
        {
            ParameterName = strName;
            Value = objValue;
        }

        public OracleParameter(string strName, OracleDbType enType)
        {
            // The type argument is ignored here, while ODP.NET sets it as the parameter's
            // OracleDbType; in this stub MySqlConnector infers the type from the value when it is
            // bound.
            ParameterName = strName;
        }

        public string ParameterName { get; private set; }

        public object Value { get; set; }
    }

    /// <summary>
    /// パラメータの一覧
    /// </summary>
    public sealed class OracleParameterCollection
    {
        private readonly List<OracleParameter> _lstParam = new List<OracleParameter>();

        public int Count
        {
            get { return _lstParam.Count; }
        }

        public OracleParameter this[int nIndex]
        {
            get { return _lstParam[nIndex]; }
        }

        public OracleParameter Add(string strName, object objValue)
        {
            return Add(new OracleParameter(strName, objValue));
        }

        public OracleParameter Add(string strName, OracleDbType enType)
        {
            return Add(new OracleParameter(strName, enType));
        }

        public OracleParameter Add(OracleParameter param)
        {
            _lstParam.Add(param);
            return param;
        }

        public void Clear()
        {
            _lstParam.Clear();
        }
    }

    /// <summary>
    /// 読み込み済みの結果を1行ずつ返すリーダー
    /// </summary>
    public sealed class OracleDataReader : IDisposable
    {
        private readonly List<object[]> _lstRows;
        private int _nRow = -1;

        internal OracleDataReader(List<object[]> lstRows)
        {
            _lstRows = lstRows;
        }

        public bool Read()
        {
            _nRow++;
            return _nRow < _lstRows.Count;
        }

        public bool IsDBNull(int nColumn)
        {
            return _lstRows[_nRow][nColumn] is DBNull;
        }

        public object GetValue(int nColumn)
        {
            return _lstRows[_nRow][nColumn];
        }

        /// <summary>
        /// A NULL column gives a blob whose IsNull is true, as in ODP.NET, but this stub also gives
        /// such a blob for any column that is not binary, where ODP.NET throws
        /// InvalidCastException.
        /// </summary>
        public Types.OracleBlob GetOracleBlob(int nColumn)
        {
            return new Types.OracleBlob(_lstRows[_nRow][nColumn] as byte[]);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// DBエラー。MariaDB のエラー番号のうち NeoDb が調べるものは Oracle の番号に置き換える
    /// </summary>
    public sealed class OracleException : Exception
    {
        internal OracleException(MySqlException ex) : base(ex.Message, ex)
        {
            switch (ex.Number)
            {
                case 1045:  // Access denied → ORA-01017: ユーザー名/パスワードが無効です
                    Number = 1017;
                    break;
                case 1205:  // NOWAIT のロック待ち → ORA-00054: リソース・ビジー
                    Number = 54;
                    break;
                case 1927:  // 接続が切られた → ORA-03113: 通信チャネルでend-of-fileが検出されました
                case (int)MySqlErrorCode.UnableToConnectToHost:
                    Number = 3113;
                    break;
                default:
                    // 読み書きの途中で接続が切れた（MySqlConnector は番号 0 で I/O の例外を包む）も ORA-03113
                    Number = ex.InnerException is IOException || ex.InnerException is SocketException ? 3113 : ex.Number;
                    break;
            }
        }

        internal OracleException(int nNumber, string strMessage) : base(strMessage)
        {
            Number = nNumber;
        }

        public int Number { get; private set; }
    }
}

namespace Oracle.DataAccess.Types
{
    /// <summary>
    /// BLOB値
    /// </summary>
    public sealed class OracleBlob
    {
        private readonly byte[] _bytValue;

        internal OracleBlob(byte[] bytValue)
        {
            _bytValue = bytValue;
        }

        public bool IsNull
        {
            get { return _bytValue == null; }
        }

        public byte[] Value
        {
            get { return _bytValue; }
        }
    }
}
