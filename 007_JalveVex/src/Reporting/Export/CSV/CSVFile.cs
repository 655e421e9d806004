/*
 * Collects text placed at positions on report pages and writes it as a delimited grid, with one
 * column per distinct x and one row per distinct y. AddText rounds each position and records it,
 * and EndPage moves later pages down by the page height. Save sorts the coordinates and writes
 * each row that holds any text.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;

namespace JalveVex.Reporting.Export.CSV {	
	public class CSVFile {

		string separator = ";";
		ArrayList texts = new ArrayList();
		ArrayList points = new ArrayList();
		ArrayList xx = new ArrayList();
		ArrayList yy = new ArrayList();
		float currentY = 0;

		public CSVFile() {
		}

		public string Separator {
			get {return separator;}
			set {separator = value;}
		}

		private void AddXX(float x) {
			if (xx.IndexOf(x) == -1)
				xx.Add(x);
		}
		private void AddYY(float y) {
			if (yy.IndexOf(y) == -1)
				yy.Add(y);
				
		}

		/// <summary>
		/// Wraps the text in double quotes and doubles each inner quote, so a"b becomes "a""b".
		/// </summary>
		private string ConvertString(string s) {
			return @"""" + s.Replace(@"""", @"""""") + @"""";
		}
		
		public void AddText(RectangleF rect, string text) {
			// Positions are divided by 300, multiplied by 25.4 and rounded, so x = 300 gives 25
			// and nearby texts fall into the same column.
			float x = (float)Math.Round(rect.Location.X / 300f * 25.4f, 0);
			float y = (float)Math.Round((rect.Location.Y + currentY) / 300f * 25.4f, 0); 
			texts.Add(ConvertString(text));
			points.Add(new PointF(x,y));
			AddXX(x);
			AddYY(y);
		}

		public void Save(string fileName) {
			FileStream fs = new FileStream(fileName, FileMode.Create);
			Save(fs);
			fs.Close();
		}

		public void Save(Stream stream) {
			// Nothing is written, not even an empty line, when no text was added.
			if (xx.Count == 0 || yy.Count == 0) return;
			StreamWriter sw = new StreamWriter(stream);
			xx.Sort();
			yy.Sort();
			bool[] rows = new bool[yy.Count];
			string[,] texts2 = new string[yy.Count, xx.Count];
			string text;
			for (int i = 0; i < texts.Count; i++) {
				text = (string)texts[i];
				if (text.Length != 0) {
					float x = ((PointF)points[i]).X;
					float y = ((PointF)points[i]).Y;
					// Two texts at the same rounded point share a cell and the later one wins;
					// empty texts are skipped.
					texts2[yy.IndexOf(y), xx.IndexOf(x)] = text;
					rows[yy.IndexOf(y)] = true;
				}

			}
			for (int i = 0; i < yy.Count; i++) {
				if (rows[i]) {
					for (int j = 0; j < xx.Count; j++) {
						// Every cell, including the last, is followed by the separator, and rows
						// with no text are left out.
						if (texts2[i,j] != null) sw.Write(texts2[i,j] + Separator.ToString());
						else sw.Write(Separator.ToString());
					}
					sw.WriteLine();
				}
			}
			sw.Flush();
		}

		public void EndPage(SizeF size) {
			currentY += size.Height;
		}
	}
}
