/*
 * Snapshots a clone of the model at construction, so subclasses can restore it.
 */
using System;

namespace be.cyladex.nbtbase.classes
{
    public abstract class ViewModelBase : ModelBase
    {
        public ViewModelBase(ICloneable model) { ModelState = model.Clone(); }
        protected object ModelState { get; set; }
        public abstract void RestoreModelState();
    }
}
