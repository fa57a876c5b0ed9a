/*
 * Cancelable event arguments that carry one data series value pair; handlers set Cancel to veto
 * the action, while the pair stays read-only.
 */
using System.ComponentModel; 


namespace LANNOLOR.Solutions.Generic
{
    public class CancelDataSeriesValuePairEventArgs : CancelEventArgs  
    {
        private IDataSeriesValuePair _dataSeriesValuePair;

        public CancelDataSeriesValuePairEventArgs(IDataSeriesValuePair dataSeriesValuePair)
        {
            _dataSeriesValuePair= dataSeriesValuePair;
        }

        public IDataSeriesValuePair DataSeriesValuePair
        {
            get { return _dataSeriesValuePair; }
        }

    }
}
