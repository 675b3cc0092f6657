using System.Collections.ObjectModel;
using Cydetra.Enforcer.Services.DataMasking;
using Cydetra.Enforcer.Services.Logging;

namespace Cydetra.Enforcer.PEP.OutcomeActionHandlers
{
    /// <summary>
    /// Outcome action to enable masking in a result that has been annotated by a "mask" attribute.
    /// See <see cref="MaskAttribute"/> and
    /// <see cref="ValidationMaskAttribute"/> and <see cref="IMaskAttributeValidator"/> for examples
    /// </summary>
    public class MaskingOutcomeActionHandler : OutcomeActionHandler<MaskingParameters>
    {
        private readonly IMaskingService maskingService;

        /// <summary>
        /// Outcome action name for data masking
        /// </summary>
        public const string MaskingOutcomeActionName = "enforcer.dataMasking";
        public override string Name => MaskingOutcomeActionName;

        /// <summary>
        /// Categories to mask
        /// </summary>
        internal IReadOnlyCollection<string> CategoriesToMask => new ReadOnlyCollection<string>(categories);

        /// <summary>
        /// MaskingOutcomeActionHandler
        /// </summary>
        public MaskingOutcomeActionHandler() : this(new MaskingService())
        {
        }

        /// <summary>
        /// Categories accumulate across Execute calls for the life of this handler and are never
        /// cleared, so one instance gathers the categories of every masking obligation it executes.
        /// </summary>
        private readonly List<string> categories = new();
        /// <summary>
        /// A null logger is used until Execute supplies the evaluation's logger, so ApplyMask can
        /// run before any Execute without a null check.
        /// </summary>
        private IEnforcerLogger evaluationLogger = new NullEnforcerLogger();

        internal MaskingOutcomeActionHandler(IMaskingService maskingService)
        {
            this.maskingService = maskingService ?? throw new ArgumentNullException(nameof(maskingService));
        }

        protected override Task Execute(MaskingParameters parameters, IEnforcerLogger evaluationLogger)
        {
            this.evaluationLogger = evaluationLogger;
            categories.AddRange(parameters.CategoriesToMask);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Apply masking
        /// </summary>
        public void ApplyMask(object toMask)
        {
            // The categories are snapshotted into an array at call time. If Execute never ran, the
            // array is empty.
            maskingService.MaskObject(toMask, categories.ToArray(), evaluationLogger);
        }
    }

}
