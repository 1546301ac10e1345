// The platform classes that both modules rest on: the patient's stay, the age on the print header,
// and the single-value query's empty results.
using System;
using ELBEREX.EmrSysCom;
using Xunit;

namespace EMRDoctOrder.Tests
{
    /// <summary>
    /// Checks the shared platform calls against the freshly loaded sample data. Selecting a stay,
    /// reading its fields, age text and department name are tested together, then the age
    /// boundaries, then empty single-value results.
    /// </summary>
    public class PlatformTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from a reloaded sample
        /// with doctor1 signed in to department 0101.
        /// </summary>
        public PlatformTests() { Harness.LoadSample(); }

        [Fact]
        public void SetCurPatient_ReadsTheStay_UnknownStayIsRefusedAndKeepsTheCurrentOne()
        {
            Assert.True(EmrSysPubVar.setCurPatient("P0001", 1));
            // This refused call comes after the accepted one, so the fields read below show that
            // stay 1 stayed current.
            Assert.False(EmrSysPubVar.setCurPatient("P0001", 2));
            Assert.Equal("P0001|1|Z0001|王建国|男|12|0101", string.Join("|", EmrSysPubVar.getCurPatientID(), EmrSysPubVar.getCurVisitID(),
                EmrSysPubVar.getCurPatientInpNo(), EmrSysPubVar.getCurPatientName(), EmrSysPubVar.getCurPatientSex(),
                EmrSysPubVar.getCurPatientBedLabel(), EmrSysPubVar.getCurPatientDeptCode()));
            Assert.Equal("68岁", EmrSysPubFunction.GetAge(EmrSysPubVar.getCurVisitAdmissionDateTime(), EmrSysPubVar.getCurPatientBirthDate()));
            Assert.Equal("内科", EmrSysPubFunction.getDeptName(EmrSysPubVar.getCurPatientDeptCode(), false));
        }

        [Fact]
        public void GetAge_CountsAYearOnlyFromTheBirthday()
        {
            // One day before the 45th birthday still gives 44; the next line shows the birthday
            // itself counts.
            Assert.Equal("44岁", EmrSysPubFunction.GetAge(new DateTime(2026, 5, 11), new DateTime(1981, 5, 12)));
            Assert.Equal("45岁", EmrSysPubFunction.GetAge(new DateTime(2026, 5, 12), new DateTime(1981, 5, 12)));
            // Under a year apart, the age switches to months: December 1 to May 12 gives 5.
            Assert.Equal("5月", EmrSysPubFunction.GetAge(new DateTime(2026, 5, 12), new DateTime(2025, 12, 1)));
            Assert.Equal("12天", EmrSysPubFunction.GetAge(new DateTime(2026, 5, 13), new DateTime(2026, 5, 1)));
        }

        [Fact]
        public void GetSingle_NoRowOrNullIsNull()
        {
            Assert.Null(Harness.Scalar("select dept_name from dept_dict where dept_code='none'"));
            // A query whose single value is SQL null must come back as null, the same as no row.
            Assert.Null(Harness.Scalar("select null"));
        }
    }
}
