namespace IxmeFen.Defines;
/// <summary>
///None
///Anteil Arbeitnehmer an den AHV / IV / EO-Beiträgen
///Anteil Arbeitnehmer an den EO-Beiträgen
///Anteil Arbeitnehmer an den AHV / IV/ Beiträgen
///Anteil Arbeitnehmer an den ALV-Beiträgen
///
///Beiträge nwV (Verwaltungskostenbeteiligung)
///Beiträge nwA
///Anteil Arbeitnehmer an KTG nwV
///Anteil Arbeitnehmer an KTG nwA
///Anteil Arbeitnehmer an UVG nwV
///Anteil Arbeitnehmer an UVG nwA
///Anteil Arbeitnehmer an UVG gesamt
///Anteil Arbeitnehmer an BVG nwV
///Anteil Arbeitnehmer an BVG nwA
///
///Bruttoeinkommen
///Unterjährige Sonderzahlungen
///Kaufkraftausgleichszulagen
///Forderungserlass, Sanierungsgewinne
///Zusatzzahlungen an AHV, ALV, BVG etc. durch den Arbeitgeber
///Zusatzzahlungen an Steuer durch den Arbeitgeber
///Geldzuschläge für Nacht- und Sonntagsarbeit
///Geldzuschläge für				Jahres-/Einmalzahlung
///													provisionsgleiche				Entschädigung
///													feste				Entschädigung
///													periodische				Entschädigung
///													Verkaufsprovision
///													Auslösungen
///													Repräsentationsspesen
///									Überstundenzuschlag
///									Familien-/Kinderzulagen
///Verpflegung, Unterkunft /Naturaleinkommen Quellensteuer
///Frauenkopfgeld
///Rentner allein
///Rentner verheiratet
///Nichterwerbstätig
///Taggelder
///Arbeitsvermittlung
///AVIG RAV
///Zusatzzahlung AHV
///Zusatzzahlung ALV
///Zusatzzahlung QST
///Zusatzzahlung BVG
///AK-Anteil Beiträge AHV etc. (bei amtliche Bestimmung nwV)
///AK-Anteil an den AHV / IV / EO-Beiträgen (ausgewiesen in Kontrollrechnung, Zeile 11.2) (nwA)
///AK- Beteiligung an Verw.kosten gemäss Kontrollrechnung, Zeile 11.4 nwA)
///Beitrag SUVA per Anfang Jahr (gemäss Police)
///Beitrag SUVA per Ende Jahr (gemäss Police)
///Beitrag VZ- Versicherung per Anfang Jahr (gemäss Police)
///Beitrag VZ- Versicherung per Ende Jahr (gemäss Police)
/// </summary>
public enum ESalQSTSum : byte
{
    /// <summary>
    /// The summary lists more texts than there are members, so the lines do not map one to one onto
    /// the codes.
    /// </summary>
    None,
    CodeB = 2,
    CodeC,
    CodeD,
    CodeE,
    CodeF,
    CodeG,
    CodeH,
    CodeI,
    CodeJ,
    CodeK,
    CodeL,
    CodeM,
    CodeN,
    CodeO,
    CodeP,
    CodeQ,
    CodeR,
    CodeS,
    CodeT,
    CodeU,
    CodeV,
    CodeW,
    CodeX,
    CodeY,
    CodeZ
}
