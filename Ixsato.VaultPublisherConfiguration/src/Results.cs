using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;
using Ixsato.VaultPublisherConfiguration.ConfigControls;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Forms;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration
{
    /// <summary>
    /// The results of a run (validation, publishing), shown together in a dialog. Its constants name
    /// the severities, so a result reads as Results.Error.
    /// </summary>
    public class Results
    {
        public const Result Success = Result.Success;
        public const Result Info = Result.Info;
        public const Result Warning = Result.Warning;
        public const Result Error = Result.Error;
        public const Result Critical = Result.Critical;
        public const Result Fatal = Result.Fatal;

        public Results(PublisherConfigurationCore vpcCore, string infoText = "")
        {
            VPCCore = vpcCore;
            InfoText = infoText;
        }

        private PublisherConfigurationCore VPCCore { get; }

        /// <summary>Text shown above the results.</summary>
        public string InfoText { get; set; }

        public List<ResultItem> ResultItems { get; } = new List<ResultItem>();

        public void ClearResultItems() => ResultItems.Clear();

        public void AddItems(IEnumerable<ResultItem> resultItems)
        {
            if (resultItems != null)
            {
                ResultItems.AddRange(resultItems);
            }
        }

        /// <summary>Adds a result about an entity; the entity's name stands as the title.</summary>
        public void AddResult(IEntity entity, string message, Result result)
        {
            ResultItems.Add(new ResultItem(entity?.EntityName, message, result, entity));
        }

        /// <summary>Shows the results in a dialog; nothing happens when there are none.</summary>
        public DialogResult ShowResults()
        {
            if (ResultItems.Count == 0)
            {
                return DialogResult.None;
            }
            if (!Messages.Interactive)
            {
                ResultItems.ForEach(ri => Logger.Trace($"{ri.Result}: {ri.EntityName}: {ri.Message}"));
                return DialogResult.None;
            }

            var control = new ResultsControl(VPCCore, ResultItems, InfoText);
            using var form = new StandardForm(VPCCore, control, true)
            {
                FormTitle = Resources.Results,
                ButtonCancelEnable = false,
                ButtonHelpEnable = false,
            };
            return form.ShowDialog();
        }
    }

    /// <summary>One result: a title (usually the entity or setting concerned), its message and severity.</summary>
    public class ResultItem
    {
        public ResultItem(string entityName, string message, Result result, IEntity entity = null)
        {
            EntityName = entityName;
            Message = message;
            Result = result;
            Entity = entity;
        }

        public string EntityName { get; set; }

        public string Message { get; set; }

        public Result Result { get; set; }

        public IEntity Entity { get; set; }

        public override string ToString() => $"{Result}: {EntityName}: {Message}";
    }
}
