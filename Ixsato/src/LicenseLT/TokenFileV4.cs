/*
 * Extends EncryptedFile with a token's state, its type and the token itself, exposed as plain
 * read-write properties. A static Load method takes a file name and returns an instance.
 */
using Ixsato.Licence.Common;
using Ixsato.Licence.Common.Auth;
using Ixsato.Licence.Common.Functions;
using Ixsato.Licence.Common.Lizenz;
using Ixsato.Licence.Common.Logic;
using Ixsato.Licence.Common.Licence;
using Ixsato.Licence.Services.Models;
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace Ixsato.LicenseLT
{
    public class TokenFileV4 : EncryptedFile
    {
        private TokenState _tokenState;
        private TokenType _tokenType;
        private Token _token;

        /// <summary>
        /// The setters store any value without validation, so TokenState, TokenType and Token can
        /// be reassigned freely, and Token can be null.
        /// </summary>
        public TokenState TokenState
        {
            get
            {
                return _tokenState;
            }

            set
            {
                _tokenState = value;
            }
        }
        public TokenType TokenType
        {
            get
            {
                return _tokenType;
            }

            set
            {
                _tokenType = value;
            }
        }
        public Token Token
        {
            get
            {
                return _token;
            }

            set
            {
                _token = value;
            }
        }

        /// <summary>
        /// Static factory keyed by file name; it may return null, so callers must check the result
        /// before reading TokenState or Token.
        /// </summary>
        public static TokenFileV4 Load(string fileName)
        {
            return null;
        }
    }
}
