namespace IxmeFen.Defines;
/// <summary>
///    'A': 'None',
///    'B': 'None',
///    'C': '11.Obligator. school/year',
///    'D': 'None',
///    'E': 'None',
///    'F': 'None',
///    'G': '1. Doctorate',
///    'H': '2. Master at university',
///    'I': '3. Bachelor at university',
///    'J': '4. Master at a university of applied sciences',
///    'K': '5. Bachelor at a university of applied sciences',
///    'L': '6.Professional education',
///    'M': '7.Pedagogical maturity',
///    'N': '8.Matura',
///    'O': '9. Professional training',
///    'P': '10.School education'
/// </summary>
public enum ESalLSEEducation : byte
{
    None,
    Doctorate = 1,
    UniversityMaster = 2,
    UniversityBachelor = 3,
    HigherEducationMaster = 4,
    HigherEducationBachelor = 5,
    HigherVocEducation = 6,
    TeacherCertificate = 7,
    UniversityEntranceCertificate = 8,
    VocEducationCompl = 9,
    EnterpriseEducation = 10,
    MandatorySchoolOnly = 11,
}
