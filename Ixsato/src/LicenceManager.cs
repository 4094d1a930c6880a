global using Norrivia.LicenseLT.Common.Licence.Tools;
using Ixsato.Licence.ClientServices.REST;
using Ixsato.Licence.Common.Hardware;
using Ixsato.Licence.Common.Licence;
using Ixsato.Licence.Common.ToolHelpers;
using Ixsato.Licence.Database.Enums;
using Ixsato.Licence.Database.Models;
using Ixsato.Licence.Services.API_KEY;
using Ixsato.Licence.Services.Licence.SPA01;
using Ixsato.Licence.Services.Models;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace Ixsato
{
    public class LicenceManager : ILicenceManager
    {
        #region path
        private static string SourceDirectoryPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (string.IsNullOrEmpty(_sourceDirectoryPath))
                {
#if DEBUG
                    _sourceDirectoryPath = Path.GetDirectoryName(Environment.ProcessPath);
#elif ADMIN
                    _sourceDirectoryPath = PathHelper.SourceDirectoryPath;
#else
                    string userProfile = Environment.GetEnvironmentVariable("USERPROFILE");
                    string machineName = Environment.MachineName;
                    _sourceDirectoryPath = Path.Combine(userProfile, "AppData", "Local", machineName);
#endif
                }
                return _sourceDirectoryPath;
            }
        }

        private static string TokenFilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (string.IsNullOrEmpty(_tokenFilePath))
                    _tokenFilePath = Path.Combine(SourceDirectoryPath, "UserManager.json");
                return _tokenFilePath;
            }
        }

        private static string LicenceFilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (string.IsNullOrEmpty(_licenceFilePath))
                    _licenceFilePath = Path.Combine(SourceDirectoryPath, "LicenceManager.json");
                return _licenceFilePath;
            }
        }

        private static string ApiKeyFilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (string.IsNullOrEmpty(_apiKeyFilePath))
                    _apiKeyFilePath = Path.Combine(SourceDirectoryPath, "LicenceApiKey.json");
                return _apiKeyFilePath;
            }
        }
        #endregion

        #region Singleton

        [MethodImpl(MethodImplOptions.NoInlining)]
        static LicenceManager()
        {
            _instance = new LicenceManager();
        }

        public static LicenceManager Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _instance; }
        }

        private static string _sourceDirectoryPath;
        private static string _tokenFilePath;
        private static string _licenceFilePath;
        private static string _apiKeyFilePath;
        private static readonly LicenceManager _instance;
        #endregion

        private readonly object _lock;

        private readonly ApiKeyFile _apiKeyFile;
        private readonly TokenFile _tokenFile;
        private readonly LicenceFile _licenceFile;

        #region conf

        private bool _useApiKey;

        private DateTime _lastCheckLicence;

        private TimeSpan _timeBetweenCheckLicence;

        private SemaphoreSlim _registerHardwareLock;

        private LicenceType[] _accessibleLicenceTypes;
        private LicenceState _licenseState;
        #endregion

        #region properties
        public Token Token
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _tokenFile.Token; }
        }

        public string Login
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _tokenFile.Token?.login ?? string.Empty; }
        }

        public DateTime TokenExpirationDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _tokenFile.ExpirationDate; }
        }

        public TokenState TokenState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _tokenFile.TokenState; }
        }

        public TokenType TokenType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _tokenFile.IsWebToken ? TokenType.WebToken : TokenType.Trial; }
        }

        public LicenceType[] AccessibleLicenceTypes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_accessibleLicenceTypes == null || _accessibleLicenceTypes.Length == 0)
                    _accessibleLicenceTypes = [LicenceType.NetLicenseServer];
                return _accessibleLicenceTypes;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { _accessibleLicenceTypes = value; }
        }

        public LicenceType LicenceType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _licenceFile.Licence?.Product?.Option?.LicenceType ?? LicenceType.None; }
        }

        public bool IsBorrowShareLicence
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _licenceFile.IsBorrowShareLicence; }
        }

        public bool IsTrialLicence
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _licenceFile.IsTrialLicence; }
        }

        public string UserId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return string.IsNullOrEmpty(Login) ? Environment.MachineName : Login; }
        }

        public bool IsStandAloneToken
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _tokenFile.IsStandAloneToken; }
        }

        public bool IsWebToken
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _tokenFile.IsWebToken; }
        }

        public bool IsValidToken
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return TokenState == TokenState.Valid ||
                TokenState == TokenState.Paused;
            }
        }

        public DateTime LicenceExpirationDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _licenceFile.ExpirationDate; }
        }
        public DateTime TrueLicenceExpirationDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _licenceFile.TrueExpirationDate; }
        }

        public string LicenceHardwareId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _licenceFile?.HardwareId; }
        }

        public LicenceState LicenceState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _licenseState; }
        }

        public string ShopURL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _licenceFile.ShopURL; }
        }

        public string ShopText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _licenceFile.ShopText; }
        }

        public int FeatureCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]

            get { return _licenceFile.FeatureCode; }
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private LicenceManager()
        {
            _lock = new object();
            _licenseState = LicenceState.NotWaited;
            _lastCheckLicence = DateTime.UtcNow;
            _timeBetweenCheckLicence = TimeSpan.Zero;
            _apiKeyFile = new ApiKeyFile(ApiKeyFilePath, Hardwares);
            _tokenFile = new TokenFile(TokenFilePath, Hardwares);
            _licenceFile = new LicenceFile(LicenceFilePath, Hardwares);

            _tokenFile.FileChanged += TokenFile_Changed;
            _licenceFile.FileChanged += LicenceFile_Changed;

            OnLicenceChangedAsync(new LicenceChangedEventArgs());

            Task.Run(async () =>
            {
                await _updateAccessibleLicenceTypesAsync(ChangeOrigin.Connection);
                await _updateLicenceAsync(ChangeOrigin.Connection);
            }).Wait();

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ThrowIfInvalidLicence()
        {
            if (LicenceState != LicenceState.ValidLicence)
                throw new LicenceException(LicenceState);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<CreateAccountAnswer> CreateAccountAsync(string email)
        {
            lock (_lock)
            {
                if (_tokenFile.TokenType != TokenType.Trial)
                    return new CreateAccountAnswer(false, "Token is already created");
                if (!IsValidToken)
                    return new CreateAccountAnswer(false, "Token is invalid");
                if (TokenState == TokenState.Failed)
                    return new CreateAccountAnswer(false, "Token is in wrong state");

                if (TokenState == TokenState.WaitCheck)
                    return new CreateAccountAnswer(false, "Token check need to be run");
                if (!_tokenFile.IsTrialLicence)
                    return new CreateAccountAnswer(false, "Account already created");
            }

            UsersClient usersClient = new UsersClient(_tokenFile.Token);

            UserInfo[] usersInfos = await usersClient.GetUserByEmailAsync(email);
            lock (_lock)
            {
                if (usersInfos.Length == 0)
                    return new CreateAccountAnswer(false, "no user in db");
                else if (usersInfos.Length > 1)
                    return new CreateAccountAnswer(false, "To many users in db");
            }
            return new CreateAccountAnswer(true, "Login is", usersInfos[0].login);
        }

        #region interface
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<ConnectionAnswer> ConnectionAsync(string apikey)
        {
            return await _connectionAsync(apikey);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<ConnectionAnswer> ConnectionAsync(string login, string password)
        {
            return await _connectionAsync(login, password);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<ConnectionAnswer> VerifConnectionAsync()
        {
            return await _verifConnectionAsync(ChangeOrigin.UnDefine);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<DisconnectionAnswer> DisconnectAsync()
        {
            return await _disconnectAsync();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<UpdateAccessibleLicenceTypesAnswer> UpdateAccessibleLicenceTypesAsync()
        {
            return await _updateAccessibleLicenceTypesAsync(ChangeOrigin.UnDefine);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<BorrowSharedLicenceAnswer> BorrowShareLicenceAsync(
            DateTime expirationDateborrowShareLicence)
        {
            _apiKeyFile.AutomaticSaveFile = _tokenFile.AutomaticSaveFile = _licenceFile.AutomaticSaveFile = false;
            var w = await _borrowShareLicenceAsync(expirationDateborrowShareLicence);
            await _tokenFile?.SaveFileAsync(ChangeOrigin.BorrowShareLicence, ChangeCategory.LicenceBorrowed);
            await _licenceFile?.SaveFileAsync(ChangeOrigin.BorrowShareLicence, ChangeCategory.LicenceBorrowed);
            _apiKeyFile.AutomaticSaveFile = _tokenFile.AutomaticSaveFile = _licenceFile.AutomaticSaveFile = true;
            return w;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<ReleaseBorrowedLicenceAnswer> ReleaseBorrowShareLicenceAsync()
        {
            return await _releaseBorrowShareLicenceAswer();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<UpdateLicenceAnswer> UpdateLicenceAsync()
        {
            return await _updateLicenceAsync(ChangeOrigin.UnDefine);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CheckConnection()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<LoadLicenceFileAnswer> LoadLicenceFileAsync(string filePath)
        {
            return await _loadLicenceFileAsync(filePath);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<RequestResult> LoadApiKeyFileAsync(string filePath)
        {
            var w = await _loadApiKeyFileAsync(filePath);
            return w;
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryGetCustomField(string customFieldName, out string value)
        {
            return _licenceFile.TryGetCustomField(customFieldName, out value);
        }

        #region private method



        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<ConnectionAnswer> _connectionAsync(string apikey, bool updateAccessibleLicenceTypes = true,
        bool updateLicence = true)
        {


            ConnectionAnswer connectionAnswer;

            var tokenReset = LicenceTools.ResetToken();

            AuthenticationClient authenticationClient = null;
            lock (_lock)
            {
                authenticationClient = new AuthenticationClient();

                if (!authenticationClient.IsApiKeyValid(apikey))
                    return new ConnectionAnswer(false, "Api key invalid");

                if (tokenReset.Result && IsValidToken) // if valid 
                {
                    var t = _verifConnectionAsync(ChangeOrigin.Connection, updateAccessibleLicenceTypes, updateLicence);
                    t.Wait();
                    connectionAnswer = t.Result;
                }
                else // if not valid
                {

                    ResponseToken token = authenticationClient.GetTokenAsync(apikey).Result;
                    if (token == null || token.token == null)
                        return new ConnectionAnswer(false, "token not created");

                    bool setTokenRequestResult = _tokenFile.SetToken(token.token);
                    if (!setTokenRequestResult)
                        return new ConnectionAnswer(false, "Grant access failed");

                    Hardwares = _tokenFile.Hardwares;

                    var t = _verifConnectionAsync(ChangeOrigin.Connection, updateAccessibleLicenceTypes, updateLicence);
                    t.Wait();
                    connectionAnswer = t.Result;
                }
            }

            return connectionAnswer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<ConnectionAnswer> _connectionAsync(string login, string password, bool updateAccessibleLicenceTypes = true,
        bool updateLicence = true)
        {


            ConnectionAnswer connectionAnswer;

            var tokenReset = LicenceTools.ResetToken();

            AuthenticationClient authenticationClient = null;
            lock (_lock)
            {
                authenticationClient = new AuthenticationClient();

                if (tokenReset.Result && IsValidToken) // if valid 
                {
                    var t = _verifConnectionAsync(ChangeOrigin.Connection, updateAccessibleLicenceTypes, updateLicence);
                    t.Wait();
                    connectionAnswer = t.Result;
                }
                else // if not valid
                {

                    ResponseToken token = authenticationClient.GetTokenAsync(login, password).Result;
                    if (token == null || token.token == null)
                        return new ConnectionAnswer(false, "token not created");

                    bool setTokenRequestResult = _tokenFile.SetToken(token.token);
                    if (!setTokenRequestResult)
                        return new ConnectionAnswer(false, "Grant access failed");

                    Hardwares = _tokenFile.Hardwares;

                    var t = _verifConnectionAsync(ChangeOrigin.Connection, updateAccessibleLicenceTypes, updateLicence);
                    t.Wait();
                    connectionAnswer = t.Result;
                }
            }

            return connectionAnswer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<ConnectionAnswer> _verifConnectionAsync(ChangeOrigin changeOrigin, bool updateAccessibleLicenceTypes = true,
        bool updateLicence = true)
        {
            lock (_lock)
            {
                _trace("*************************************************START*************************************************");

                if (!_tokenFile.TryLoadTokenFile())
                    _tokenFile.ResetTokenFile(changeOrigin);

                if (_tokenFile.IsValidToken(out TokenState tokenStateError))
                    _updateToken(changeOrigin);
                else
                {
                    _tokenFile.ResetTokenFile(changeOrigin);
                }
            }
            UpdateAccessibleLicenceTypesAnswer updateAccessibleLicenceTypesAnswer = await _updateAccessibleLicenceTypesAsync(changeOrigin, updateLicence);

            lock (_lock)
            {
                bool boolean = TokenState == TokenState.Valid;
                _trace("*************************************************END*************************************************");
                return new ConnectionAnswer(boolean, $"TokenState after connection : {TokenState}");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<DisconnectionAnswer> _disconnectAsync()
        {
            lock (_lock)
            {
                _trace("*************************************************START*************************************************");

                string message = string.Empty;

                Token token = _tokenFile.Token;

                TokenState tokenState = TokenState.Failed;

                if (token != null)
                {
                    AuthenticationClient authenticationClient = new AuthenticationClient(_tokenFile.Token);
                    Task task = authenticationClient.DeleteTokenAsync();
                    task.Wait();
                    tokenState = _tokenFile.TokenState;
                }

                bool result;
                result = _tokenFile.ResetTokenFile(ChangeOrigin.Disconnection);
                if (!result)
                    message = "Reset token failed";

                _useApiKey = false;

                bool boolean = tokenState == TokenState.NotLoaded;
                _trace("*************************************************END*************************************************");

                return new DisconnectionAnswer(true, "OK");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<UpdateAccessibleLicenceTypesAnswer> _updateAccessibleLicenceTypesAsync(ChangeOrigin changeOrigin, bool updateLicence = true)
        {
            (bool boolean, LicenceType[] licenceTypes, string message) result;
            lock (_lock)
            {
                result = (true, new LicenceType[] { LicenceType.NetLicenseServer }, "licences manager not init");
                if (!IsValidToken)
                    return new UpdateAccessibleLicenceTypesAnswer(false, "Token is not valid");

                if (result.licenceTypes.Length == 0)
                    return new UpdateAccessibleLicenceTypesAnswer(false, "No available licences");
            }
            lock (_lock)
            {
                _trace("*************************************************START*************************************************");

                AccessibleLicenceTypes = result.licenceTypes;

                if (_tokenFile.TokenState != TokenState.WaitCheck)
                    _invalidateToken(changeOrigin);

                bool needUpdateLicence = (!_licenceFile.IsValidLicence(Hardwares, out _)) && LicenceType == LicenceType.NetLicenseServer && result.licenceTypes.Any(x => x != LicenceType.NetLicenseServer);

                if (needUpdateLicence && updateLicence)
                {
                    _updateLicence(changeOrigin);
                }

                _licenceFile.SetAccessibleLicenceTypes(AccessibleLicenceTypes);

                bool boolean = result.boolean;
                _trace("*************************************************END*************************************************");

                return new UpdateAccessibleLicenceTypesAnswer(boolean, boolean ? $"available licence type are : {string.Join(" ,", AccessibleLicenceTypes)}" : result.message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<BorrowSharedLicenceAnswer> _borrowShareLicenceAsync(DateTime expirationDateborrowShareLicence)
        {

            lock (_lock)
            {
                if (!IsValidToken)
                    return new BorrowSharedLicenceAnswer(false, "No Valid Token");

                if (!AccessibleLicenceTypes.Any(x => x != LicenceType.NetLicenseServer))
                    return new BorrowSharedLicenceAnswer(false, "No Licence Type to share");

                if (!_licenceFile.IsExpired() &&
                _licenceFile.Ownership == Ownership.Lifetime)
                    return new BorrowSharedLicenceAnswer(false, "licence is not expired and ownership is lifetime");
            }

            LicencesClient client = new LicencesClient(_tokenFile.Token);
            Task task = client.BorrowSharedLicenceAsync(expirationDateborrowShareLicence);
            await task;

            UpdateLicenceAnswer updateLicenceAnswer = await _updateLicenceAsync(ChangeOrigin.BorrowShareLicence);

            return new BorrowSharedLicenceAnswer(updateLicenceAnswer.boolean, updateLicenceAnswer.AnswerText);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<ReleaseBorrowedLicenceAnswer> _releaseBorrowShareLicenceAswer()
        {
            lock (_lock)
            {
                if (!IsValidToken)
                    return new ReleaseBorrowedLicenceAnswer(false, "No Valid Token");

                if (!AccessibleLicenceTypes.Any(x => x != LicenceType.NetLicenseServer))
                    return new ReleaseBorrowedLicenceAnswer(false, "No Licence Type to share");

                LicencesClient client = new LicencesClient(_tokenFile.Token);
                Task task = client.ReleaseBorrowSharedLicenceAsync();
                task.Wait();
            }

            return new ReleaseBorrowedLicenceAnswer(true, "licenceRealesed");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task _registerHardwareAsync(
        LicencesClient licenceClient,
        OrdersClient ordersClient,
        Token token,
        LicenceType licenceType)
        {
            Task<Order[]> ordersTask = ordersClient.GetOrdersAsync();
            await ordersTask;

            Order[] orders = await ordersTask;
            Application app = token.product.application;

            // Commande correspondant à l'application et au type de licence
            Order order = orders.FirstOrDefault(o => token.product.application.ApplicationContainsLicenceType(licenceType));
            if (order == null)
                return; // Pas de commande adaptée

            // Récupérer la licence côté distant
            Task<Ixsato.Licence.Database.Models.Licence> registeredLicenceTask = licenceClient.GetLicenceFileRemoteAsync(order);
            await registeredLicenceTask;

            Ixsato.Licence.Database.Models.Licence registeredLicence = await registeredLicenceTask;
            if (registeredLicence == null)
                return; // Licence introuvable

            var storedHWIDs = registeredLicence.licenceUserInfo?.hardwareIDs ?? new List<string>();
            bool updated = false;
            // Comparaison du nombre de clients vs hardware enregistrés
            if (token.Hardwares.Count < storedHWIDs.Count()) // on doit supprimer du hardware de la licence
            {
                foreach (var oldHW in storedHWIDs.Where(s => !token.Hardwares.Select(h => h.hardwareId).Contains(s)))
                {
                    Task deactivateTask = licenceClient.UpdateLicenceDeactivateUserAsync(oldHW, app.id);
                    await deactivateTask;
                    updated = true;
                }
            }
            else if (token.Hardwares.Count > storedHWIDs.Count()) // on doit ajouter du hardware dans la licence
            {
                // Ajouter les nouveaux hardwares dans la licence
                foreach (var newHW in token.Hardwares.Where(h => !storedHWIDs.Contains(h.hardwareId)))
                {
                    if (newHW.isVirtualMachine) // hardware as Virtual machine are not allowed to become borrow licence
                    {
                        if (licenceType != LicenceType.NetLicenseServer)
                            continue;
                    }

                    Task updateTask = licenceClient.UpdateLicenceActivateUserAsync(newHW.hardwareId, app.id);
                    await updateTask;

                    updated = true;
                }
            }
            else
            {
                // Nombre identique, mais certains hardwares peuvent être différents
                var clientHWIDs = token.Hardwares.Select(h => h.hardwareId).ToList();
                bool allMatch = clientHWIDs.All(h => storedHWIDs.Contains(h));
                
                if (allMatch)
                    return; // Tout est cohérent → pas besoin d’agir

                // Sinon, ajouter les différences
                foreach (var newHW in token.Hardwares.Where(h => !storedHWIDs.Contains(h.hardwareId)))
                {
                    Task updateTask = licenceClient.UpdateLicenceActivateUserAsync(newHW.hardwareId, app.id);
                    await updateTask;

                    updated = true;
                }
            }

            if (!updated)
                return;

            // Mise à jour finale de la licence distant
            Task licenceTask = licenceClient.UpdateLicenceAsync(registeredLicence);
            await licenceTask;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<UpdateLicenceAnswer> _updateLicenceAsync(ChangeOrigin changeOrigin)
        {
            lock (_lock)
            {
                _trace("*************************************************START*************************************************");

                bool licenceNeedToBeUpdate = (_tokenFile.IsValidToken(out _)) && (!_licenceFile.IsValidLicence(Hardwares, out _) || (_lastCheckLicence + _timeBetweenCheckLicence) < DateTime.UtcNow);
                if (!licenceNeedToBeUpdate)
                    return new UpdateLicenceAnswer(true, "no need to update licence");

                _trace($"_lastCheckLicence = {_lastCheckLicence} _timeBetweenCheckLicence = {_timeBetweenCheckLicence} UtcNow = {DateTime.UtcNow} that s {(DateTime.UtcNow - (_lastCheckLicence + _timeBetweenCheckLicence)).TotalSeconds} s late");
                _trace("request updating");
                _lastCheckLicence = DateTime.UtcNow;

                LicenceState licenceState = _updateLicence(changeOrigin);
                if (licenceState == LicenceState.ValidLicence) // if licence valid
                {
                    var t = _registerHardwareAsync(new LicencesClient(_tokenFile.Token), new OrdersClient(_tokenFile.Token), _tokenFile.Token, LicenceType);
                    t.Wait();
                }
                bool boolean = LicenceState == LicenceState.ValidLicence;
                _trace("*************************************************END*************************************************");

                return new UpdateLicenceAnswer(boolean, "licence state is : " + LicenceState);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<RequestResult> _loadApiKeyFileAsync(string filepath)
        {
            lock (_lock)
            {
                _trace("*************************************************START*************************************************");

                _apiKeyFile.CopyFile(filepath, true);

                if (_apiKeyFile.ApiKey != null)
                    _invalidateToken(ChangeOrigin.LicenceManagerAdmin);

                _useApiKey = _apiKeyFile.ApiKey != null;

                RequestResult result = new RequestResult(true, string.Empty) { changeOrigin = ChangeOrigin.LicenceManagerAdmin };

                _trace("*************************************************END*************************************************");
                return result;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<LoadLicenceFileAnswer> _loadLicenceFileAsync(string filePath)
        {
            lock (_lock)
            {

                _trace("*************************************************START*************************************************");

                // apikey need to exist before ImportLicenceFile copy is start
                bool apiKeyCopied = _apiKeyFile.TryCopyApiKeyFile(Path.GetDirectoryName(filePath));

                bool isValidLicenceFile = _licenceFile.ImportLicenceFile(filePath, out byte[] Licence);

                var result = _updateLicence(ChangeOrigin.LicenceManagerAdmin);

                switch (result)
                {
                    case LicenceState.WrongHardware:
                        return new LoadLicenceFileAnswer(false, "Licence File was loaded but the hardware is wrong");
                    case LicenceState.WrongExpirationDate:
                        return new LoadLicenceFileAnswer(false, "Licence File was loaded but the expiration date is wrong");
                    case LicenceState.ValidLicence:
                        {
                            if (apiKeyCopied)
                            {
                                return new LoadLicenceFileAnswer(true, "ApiKey File and Licence File loaded");
                            }
                            return new LoadLicenceFileAnswer(true, "Licence File loaded");
                        }
                    default:
                        break;
                }

                return new LoadLicenceFileAnswer(false, "wtf");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _invalidateToken(ChangeOrigin changeOrigin, bool AutomaticSaveFile = true)
        {
            _trace($"AutomaticSaveFile = {AutomaticSaveFile} {Path.GetDirectoryName(_tokenFile.savePath)}");
            // check token
            _tokenFile.TokenState = TokenState.WaitCheck;
            if (AutomaticSaveFile)
                _tokenFile.SaveFile(changeOrigin, ChangeCategory.LicenceStatus);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task AuthenticateWithApiKeyAsync(string apiKey)
        {
            lock (_lock)
                if (IsValidToken)
                    return;

            await _connectionAsync(apiKey);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task AuthenticateWithApiKeyAsync()
        {
            string apiKey = Environment.GetEnvironmentVariable(LicenceTools.ApiKeyEnvironementVariableName, EnvironmentVariableTarget.User);

            if (string.IsNullOrEmpty(apiKey))
                return;

            await _connectionAsync(apiKey);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _updateToken(ChangeOrigin changeOrigin)
        {
            _trace($"_tokenFile.TokenState : {_tokenFile.TokenState.ToString()}");
            if (_tokenFile.Token == null)
            {
                AccessibleLicenceTypes = [LicenceType.NetLicenseServer];
            }
            else if ((DateTime.UtcNow > (_tokenFile.LastCheckToken?.Add(Timer.TimeBetweenTokenCheck) ?? DateTime.MinValue)) || _tokenFile.TokenState == TokenState.WaitCheck)
            {
                _tokenFile.LastCheckToken = DateTime.UtcNow;
                _tokenFile.Token.clientExpirationDate = LicenceTools.GetDateFromNow();
                _tokenFile.TokenState = _tokenFile.Token.IsContentValid(_tokenFile.Hardwares);
                _tokenFile.SaveFile(changeOrigin, ChangeCategory.LicenceStatus);

                AccessibleLicenceTypes = [LicenceType.NetLicenseServer];
            }
            else if (_tokenFile.TokenState == TokenState.Valid &&
            DateTime.UtcNow <= (_tokenFile.LastCheckToken?.Add(Timer.TimeBetweenTokenCheck) ?? DateTime.MinValue))
            {
                AccessibleLicenceTypes = _licenceFile.AccessibleLicenceTypes;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _invalidateLicence(ChangeOrigin changeOrigin, bool AutomaticSaveFile = true, [CallerMemberName] string caller = null)
        {
            _trace($"AutomaticSaveFile = {AutomaticSaveFile} {Path.GetDirectoryName(_tokenFile.savePath)}");

            _licenceFile.TokenState = TokenState.WaitCheck;
            if (AutomaticSaveFile)
                _licenceFile.SaveFile(changeOrigin, ChangeCategory.LicenceStatus);

            if (string.IsNullOrEmpty(caller))
                _trace("");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private LicenceState _updateLicence(ChangeOrigin changeOrigin)
        {
            _trace($"_tokenFile.TokenState : {_tokenFile.TokenState.ToString()}");
            if (_licenceFile.Licence == null)
            {
            }
            else if (_licenceFile.TokenState == TokenState.WaitCheck &&
            _licenceFile.IsAdvancedCheckInNeed())
                _updateLicenceState(changeOrigin);
            else if ((_licenceFile.TokenState == TokenState.WaitCheck || _licenceFile.TokenState == TokenState.Failed) && LicenceTools.NeedVerif(_licenceFile.LastLicenceCheckConnection))
            {
            }
            else if (_licenceFile.TokenState == TokenState.Valid && LicenceExpirationDate <= LicenceTools.GetDateFromNow())
                _licenceFile.UpdateLicence(changeOrigin);
            else if (_licenceMatch())
            {
            }
            else if (_hardwareMatch())
            {
            }
            else if (_expirationMatch())
            {
            }
            else
            {

                if (!_tokenFile.Hardwares.Any(x => x.hardwareId == _licenceFile.HardwareId))
                    return LicenceState.WrongTokenHardware;
                else
                    return _updateLicenceState(changeOrigin);
            }
            return _licenceFile.LicenceState;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private LicenceState _unloadLicence(ChangeOrigin changeOrigin)
        {
            _licenceFile.UnloadLicence();
            _licenceFile.SaveFile(changeOrigin, ChangeCategory.LicenceStatus);
            AccessibleLicenceTypes = [LicenceType.NetLicenseServer];
            return _licenceFile.LicenceState;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private LicenceState _updateLicenceState(ChangeOrigin changeOrigin)
        {
            _trace("request updating");

            bool licenceSucess;

            Token token = _tokenFile.Token;
            if (token == null)
                return _licenceFile.LicenceState;

            token.clientExpirationDate = LicenceTools.GetDateFromNow();

            _trace("Request Licence");
            LicencesClient licenceClient = new LicencesClient(_tokenFile.Token);

            _trace("Check Client Licence");

            bool isValidLicence = _licenceFile.IsValidLicence(_tokenFile.Hardwares, out LicenceState state);

            bool callUpdateLicence = Token.expirationDate == _licenceFile.Licence?.appExpirationDate || !isValidLicence || LicenceExpirationDate - TrueLicenceExpirationDate > TimeSpan.Zero;
            bool tokenLicenceWillExpire = Token.expirationDate == _licenceFile.Licence?.appExpirationDate;

            if (callUpdateLicence)
            {
                licenceSucess = true;
                _trace("Check Client Licence - try get licence");
                _lastCheckLicence = DateTime.UtcNow;

                if (LicenceType == LicenceType.NetLicenseServer)
                {
                    ReleaseBorrowedLicenceAnswer releaseBorrowedLicenceAnswer = _releaseBorrowShareLicenceAswer().Result;
                    if (!releaseBorrowedLicenceAnswer.boolean)
                        _trace($"error : releaseBorrowedLicenceAnswer message : {releaseBorrowedLicenceAnswer.AnswerText}");
                }

                Task<byte[]> LicenceTask = licenceClient.GetLicenceAsync(null, false);
                LicenceTask.Wait();
                licenceSucess = LicenceTask.Result is not null;

                _trace("Check Client Licence - import licence");
                licenceSucess = licenceSucess && _licenceFile.ImportLicence(LicenceTask.Result, tokenLicenceWillExpire, out Ixsato.Licence.Database.Models.Licence Licence);
                if (licenceSucess)
                {
                    var updateLicenceAnswer = _updateLicence(changeOrigin);
                }
                else
                    _licenceFile.SaveFile(changeOrigin, ChangeCategory.LicenceStatus);
            }
            else
            {
                licenceSucess = true;
                _trace("Check Client Licence no need to update licence");

                _licenceFile.SaveFile(changeOrigin, ChangeCategory.LicenceStatus);
            }

            return _licenceFile.LicenceState;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool _licenceMatch()
        {
            _licenceFile.LicenceState = LicenceState.WrongKey;
            return _tokenFile.Token != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool _hardwareMatch()
        {
            _licenceFile.LicenceState = LicenceState.WrongHardware;
            if (_licenceFile.IsBorrowShareLicence || _licenceFile.CanBeBorrow(_tokenFile.Hardwares) || LicenceType == LicenceType.NetLicenseServer
#if !ADMIN && !DEBUG
             && Hardwares.Select(s => s.hardwareId).Any(s => _licenceFile.HardwareId == s)
#endif
             )
            {
                _licenceFile.LicenceState = LicenceState.ValidLicence;
                return true;
            }

            _trace($"({Hardwares.Select(s => s.hardwareId).Any(s => _licenceFile.HardwareId == s)})");
            return false;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool _expirationMatch()
        {
            // dans le cas ou la licence n 'est pas non une noted licence, la date doit auy moins être égale à une date de commande 
            if (!_licenceFile.IsBorrowShareLicence &&
            !LicenceExpirationDate.Equals(DateTime.MinValue)
            && LicenceExpirationDate != _tokenFile.Token.order.committedEndDate)
            {
                _licenceFile.LicenceState = LicenceState.WrongExpirationDate;
                return false;
            }

            // dans le cas où la licence est une noted licence, la date ne doit pas expirer avant demain
            if (_licenceFile.IsBorrowShareLicence && LicenceExpirationDate < DateTime.Now + TimeSpan.FromDays(1))
            {
                _licenceFile.LicenceState = LicenceState.WrongExpirationDate;
                return false;
            }

            return true;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _trace(string message = "", [CallerMemberName] string methodName = null)
        {
        }
        #endregion

        #region ILicenceManager

        async Task<ConnectionAnswer> ILicenceManager.ConnectionAsync(string apikey, bool updateAccessibleLicenceTypes = true,
        bool updateLicence = true)
        {
            return await _connectionAsync(apikey, updateAccessibleLicenceTypes, updateLicence);
        }


        async Task<ConnectionAnswer> ILicenceManager.ConnectionAsync(string login, string password, bool updateAccessibleLicenceTypes = true,
        bool updateLicence = true)
        {
            return await _connectionAsync(login, password, updateAccessibleLicenceTypes, updateLicence);
        }

        async Task<ConnectionAnswer> ILicenceManager.VerifConnectionAsync(ChangeOrigin changeOrigin, bool updateAccessibleLicenceTypes = true,
        bool updateLicence = true)
        {
            return await _verifConnectionAsync(changeOrigin, updateAccessibleLicenceTypes, updateLicence);
        }

        async Task<UpdateAccessibleLicenceTypesAnswer> ILicenceManager.UpdateAccessibleLicenceTypesAsync(ChangeOrigin changeOrigin, bool updateLicence = true)
        {
            return await _updateAccessibleLicenceTypesAsync(changeOrigin, updateLicence);
        }

        async Task<UpdateLicenceAnswer> ILicenceManager.UpdateLicenceAsync(ChangeOrigin changeOrigin)
        {
            return await _updateLicenceAsync(changeOrigin);
        }
        #endregion

        #region Event
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnConnectionEventAsync(ConnectionEventArgs connectionEventArgs)
        {
            if (ConnectionEvent == null)
                return;
            _ = Task.Run(() => ConnectionEvent(this, connectionEventArgs));
        }
        public event EventHandler<ConnectionEventArgs> ConnectionEvent;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDisconnectionEventAsync(DisconnectionEventArgs disconnectionEventArgs)
        {
            if (DisconnectionEvent == null)
                return;
            _ = Task.Run(() => DisconnectionEvent(this, disconnectionEventArgs));
        }
        public event EventHandler<DisconnectionEventArgs> DisconnectionEvent;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAccessibleLicenceTypesChangedAsync(AccessibleLicenceTypesEventArgs accessibleLicenceTypesEventArgs)
        {
            if (AccessibleLicenceTypesChanged == null)
                return;
            _ = Task.Run(() => AccessibleLicenceTypesChanged(this, accessibleLicenceTypesEventArgs));
        }
        public event EventHandler<AccessibleLicenceTypesEventArgs> AccessibleLicenceTypesChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTokenChangedAsync(TokenChangedEventArgs tokenChangedEventArgs)
        {
            if (TokenChanged == null)
                return;
            _ = Task.Run(() => TokenChanged(this, tokenChangedEventArgs));
        }
        public event EventHandler<TokenChangedEventArgs> TokenChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLicenceChangedAsync(LicenceChangedEventArgs licenceChangedEventArgs)
        {
            if (LicenceChanged == null)
                return;
            _ = Task.Run(() => LicenceChanged(this, licenceChangedEventArgs));
        }

        public event EventHandler<LicenceChangedEventArgs> LicenceChanged;
        #endregion

        #region IOEvent

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _onApiKeyFileChanged(object sender = null, EventArgs e = null)
        {
            if (Hardwares is null)
                return;
            _apiKeyFile.Hardwares = Hardwares;
            _apiKeyFile.Load();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TokenFile_Changed(object sender, EventArgs e)
        {
            _trace();

            lock (_lock)
            {
                _updateToken(ChangeOrigin.IOEvent);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LicenceFile_Changed(object sender, EventArgs e)
        {
            _trace();

            lock (_lock)
            {
                _updateLicence(ChangeOrigin.IOEvent);
            }
        }
        #endregion
    }
}
