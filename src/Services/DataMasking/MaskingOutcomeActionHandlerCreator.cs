/*
 * Creates a new MaskingOutcomeActionHandler on each Create call, with every handler sharing the
 * single masking service passed in at construction.
 */
using System;
using Cydetra.Enforcer.PEP.OutcomeActionHandlers;

namespace Cydetra.Enforcer.Services.DataMasking
{
    public class MaskingOutcomeActionHandlerCreator : IMaskingOutcomeActionHandlerCreator
    {
        private readonly IMaskingService maskingService;

        public MaskingOutcomeActionHandlerCreator(IMaskingService maskingService)
        {
            this.maskingService = maskingService ?? throw new ArgumentNullException(nameof(maskingService));
        }

        public MaskingOutcomeActionHandler Create()
        {
            return new MaskingOutcomeActionHandler(maskingService);
        }
    }
}
