/*
 * Turns a dynamic JSON result for one track into rows of cells and a list of racers. The row with
 * ContestantId -1 serves as the header: column positions are looked up by header text, then read
 * from every other row. Rows must be loaded before any column lookup, because GetCellIndex reads
 * the header from Rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIRIVEL.Core.Entities.SportovniServis
{
    public class FinalTrack
    {
        public string Name { get; set; }
        public int TrackId { get; set; }

        public List<Racer> Racers { get; set; }

        public List<FinalTrackRow> Rows { get; set; }

        public FinalTrackRow GetHeaderRow()
        {
            // Single throws unless exactly one row has ContestantId -1.
            return Rows.Where(p => p.ContestantId == -1).Single();
        }

        public int GetCellIndex(string fieldName)
        {
            var headerRow = GetHeaderRow();
            // SingleOrDefault throws if two header cells share the same text; no match makes the
            // method return -1.
            var cell = headerRow.Cells.Where(p => p.Text == fieldName).SingleOrDefault();
            if (cell == null)
                return -1;
            return headerRow.Cells.IndexOf(cell);
        }

        public FinalTrack() { }

        public FinalTrack(dynamic oJson)
        {
            Racers = new List<Racer>();
            Name = oJson["name"];
            TrackId = oJson["trackId"];
            Rows = new List<FinalTrackRow>();
            dynamic oResult = oJson["results"];
            foreach (dynamic oResultRow in oResult["rows"])
                Rows.Add(new FinalTrackRow(oResultRow));
            // Each index is -1 when the header lacks that column, so the matching racer field is
            // left unset.
            int iPlaceId = GetCellIndex("Place");
            int iNumberId = GetCellIndex("No.");
            int iFirstNameId = GetCellIndex("Jméno");
            int iLastNameId = GetCellIndex("Příjmení");
            int iYearId = GetCellIndex("Ročník");
            int iClubId = GetCellIndex("Klub");
            // Racers follow the order of the non-header rows.
            foreach (FinalTrackRow finalTrackRow in Rows.Where(p => p.ContestantId != -1))
            {
                Racer racer = new Racer();
                if (iPlaceId > -1)
                    racer.Rank = finalTrackRow.Cells[iPlaceId].Text.ToInteger();
                if (iNumberId > -1)
                    racer.Number = finalTrackRow.Cells[iNumberId].Text.ToInteger();
                if (iFirstNameId > -1)
                    racer.FirstName = finalTrackRow.Cells[iFirstNameId].Text;
                if (iLastNameId > -1)
                    racer.LastName = finalTrackRow.Cells[iLastNameId].Text;
                if (iYearId > -1)
                {
                    string s = finalTrackRow.Cells[iYearId].Text;
                    // Empty year text is skipped, so BornYear is not set for that racer.
                    if (!string.IsNullOrEmpty(s))
                        racer.BornYear = finalTrackRow.Cells[iYearId].Text.ToInteger();
                }
                if (iClubId > -1)
                    racer.Team = finalTrackRow.Cells[iClubId].Text;
                Racers.Add(racer);
            }
        }
    }
}
