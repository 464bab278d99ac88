/*
 * The step counterpart of TestModelFunc: Start invokes the stored delegate with the base class's
 * SmartGasBase, letting a TestModelSteps sequence run plain functions, such as ScheduleTestPlan
 * methods, as steps.
 */
using EvmeLix;
using SmartGas.DatagramLayer;
using SmartGas.DatagramLayer.Datagrams;
using SmartGas.Objects;
using System;
using SmartGas.WinForms.HelpersUC.Base;

namespace SmartGas.Tests
{
    public class TestStepFunc : TestStep
    {
        private Func<SmartGasBase, TestResultCode> stepToDo;

        public TestStepFunc (SmartGasBase sBase, int id, string name, string desc, TestConfiguration config, Func<SmartGasBase, TestResultCode> step) : base(sBase, id, name, desc, config)
        {
            this.stepToDo = step;
        }

        protected override TestResultCode Start()
        {
            return stepToDo.Invoke(_sg);
        }
    }
}
