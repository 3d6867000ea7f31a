/*
 * Turns a PDF shading dictionary into data a renderer can draw. For axial and radial shadings it
 * stores two end vertices plus a 256-entry colour table sampled from the shading functions; for
 * function-based, triangle-mesh and patch-mesh shadings it stores a flat list of triangle
 * vertices. CreateFromCosShading reads the shared entries, builds the function list and dispatches
 * on ShadingType to one reader, which decodes coordinates and colours and appends them through
 * AddQuad, AddTriangle and AddVertex into Mesh. BuildFunctionTable has to run before any vertex is
 * appended, because the flag it sets decides how many colour values each vertex takes in Mesh, and
 * GetBounds later walks Mesh with that same stride.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.PdfFunctions;
using Mivoza.Pdf.Render.NetCore;

namespace Mivoza.Pdf.Rendering.Core
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class GraphicShading
	{
		/// <summary>
		/// Kept as given by the constructor; the readers below take the dictionary as a parameter
		/// instead of reading it through this field.
		/// </summary>
		private PdfCosDictionary cosShading;
		/// <summary>
		/// Kind of data held rather than the PDF ShadingType: the constructor sets 2 (triangle list
		/// in mesh), ReadAxialShading sets 0 and ReadRadialShading sets 1, and GetBounds treats 0
		/// and 1 as having no vertex bounds.
		/// </summary>
		private int type;
		/// <summary>
		/// Serves as the column count of each function table row, the cells per side of the
		/// function-based grid, the width of the per-corner colour arrays in the patch readers, and
		/// one accepted BitsPerCoordinate value.
		/// </summary>
		internal const int MaxComponents = 0x20;
		/// <summary>
		/// Left inverted (1, 1, -1, -1) unless the dictionary has a BBox array, which is copied as
		/// doubles without reordering.
		/// </summary>
		private double[] bbox;
		private PdfColorSpace colorSpace;
		private PdfMatrix shadingMatrix;
		private PdfMatrix ctm;
		private bool useBackground;
		/// <summary>
		/// Holds 256 slots until CreateFromCosShading replaces the array with the Background
		/// entries; only meaningful when useBackground is true.
		/// </summary>
		private double[] background;
		private bool useFunction;
		/// <summary>
		/// Holds 256 rows of 32 values filled by BuildFunctionTable: row i holds the colour for t =
		/// t0 + i/255 * (t1 - t0), followed by a 1 right after the last colour value.
		/// </summary>
		private double[][] function;
		/// <summary>
		/// Index 0 and 1 are the start and end Extend flags of an axial or radial shading.
		/// </summary>
		private bool[] extend;
		/// <summary>
		/// Flat vertex list: x, y, then one value when useFunction is true (the function parameter,
		/// or the radius for radial), else one value per colour-space component; for mesh and
		/// function-based shadings every three vertices form one triangle.
		/// </summary>
		private List<double> mesh;
		/// <summary>
		/// Function objects parsed from the Function entry; an empty array when the dictionary has
		/// none.
		/// </summary>
		private PdfFunction[] functions;

		/// <summary>
		/// Pre-allocates the background and function tables at full size so later readers can write
		/// into any row without checking.
		/// </summary>
		internal GraphicShading(PdfCosDictionary cosShading)
		{
			this.cosShading = cosShading;
			bbox = new double[] { 1, 1, -1, -1 };
			useBackground = false;
			background = new double[256];
			useFunction = false;
			function = new double[256][];
			for (int index = 0; index < function.Length; index++)
			{
				function[index] = new double[GraphicShading.MaxComponents];
			}
			extend = new bool[2];
			type = 2;
			mesh = new List<double>();
		}

		#region properties

		[EditorBrowsable(EditorBrowsableState.Never)]
		public PdfCosDictionary CosShading
		{
			get { return cosShading; }
			set { cosShading = value; }
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		public int Type
		{
			get { return type; }
			set { type = value; }
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		public double[] Bbox
		{
			get { return bbox; }
			set { bbox = value; }
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		public PdfColorSpace ColorSpace
		{
			get { return colorSpace; }
			set { colorSpace = value; }
		}


		/// <summary>
		/// Must be set before GetBounds, which multiplies it into the matrix it is given; nothing
		/// in this class assigns it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PdfMatrix Matrix
		{
			get { return shadingMatrix; }
			set { shadingMatrix = value; }
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		public PdfMatrix CTM
		{
			get { return ctm; }
			set { ctm = value; }
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool UseBackground
		{
			get { return useBackground; }
			set { useBackground = value; }
		}


		public double[] Background
		{
			get { return background; }
			set { background = value; }
		}


		/// <summary>
		/// Set only by BuildFunctionTable in this class; changing it after vertices are added
		/// breaks the stride GetBounds uses to read Mesh.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool UseFunction
		{
			get { return useFunction; }
			set { useFunction = value; }
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		public double[][] Function
		{
			get { return function; }
			set { function = value; }
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool[] Extend
		{
			get { return extend; }
			set { extend = value; }
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		public List<double> Mesh
		{
			get { return mesh; }
			set { mesh = value; }
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		public PdfFunction[] Functions
		{
			get { return functions; }
			set { functions = value; }
		}


		#endregion

		/// <summary>
		/// Copies the given matrix so the caller's instance is untouched, multiplies in the shading
		/// matrix, and transforms each vertex position in Mesh to find the min and max corners.
		/// Axial and radial shadings (type 0 or 1) return the inverted box 1, 1, -1, -1 and an
		/// empty mesh returns a zero box. Example: with useFunction false and an RGB space the
		/// stride is 5, so a Mesh of 15 values has 3 vertices whose positions sit at offsets 0, 5
		/// and 10.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public BoundingBox GetBounds(PdfMatrix matrix)
		{
			int offset = 0;
			double minX;
			double minY;
			double maxX;
			double maxY;
			PdfPoint point = new PdfPoint();
			matrix = new PdfMatrix(matrix);
			matrix.Multiply(shadingMatrix, false);
			int vertex;
			// Must match AddVertex: 3 when a function table is used, else 2 plus the colour-space
			// component count.
			int stride = (useFunction) ? 3 : (2 + colorSpace.ColorComponentCount);
			// A partial trailing vertex is dropped by the integer division.
			int vertexCount = mesh.Count / stride;
			if ((type == 0) || (type == 1))
			{
				return new BoundingBox(1, 1, -1, -1);
			}
			else if (vertexCount == 0)
			{
				return new BoundingBox(0, 0, 0, 0);
			}
			// The first vertex seeds min and max so the loop compares against real points rather
			// than sentinel values.
			point.X = mesh[0];
			point.Y = mesh[1];
			offset += stride;
			point = matrix.TransformPoint(point);
			minX = maxX = point.X;
			minY = maxY = point.Y;
			for (vertex = 1; vertex < vertexCount; vertex++)
			{
				point.X = mesh[offset];
				point.Y = mesh[offset + 1];
				point = matrix.TransformPoint(point);
				offset += stride;
				if (point.X < minX)
				{
					minX = point.X;
				}
				if (point.Y < minY)
				{
					minY = point.Y;
				}
				if (point.X > maxX)
				{
					maxX = point.X;
				}
				if (point.Y > maxY)
				{
					maxY = point.Y;
				}
			}
			return new BoundingBox(minX, minY, maxX, maxY);
		}

		/// <summary>
		/// Returns null when ColorSpace is missing or when a Function array does not hold one
		/// function per colour component; otherwise returns a shading. An unknown ShadingType
		/// leaves its Mesh empty and Type at 2. Example: a DeviceRGB shading with a Function array
		/// of 2 entries returns null, since 2 differs from 3.
		/// </summary>
		internal static GraphicShading CreateFromCosShading(PdfCosDictionary cosShading)
		{
			List<PdfFunction> functionList = new List<PdfFunction>();
			GraphicShading shading = new GraphicShading(cosShading);
			// A missing ShadingType reads as -1, which matches no branch below.
			int shadingType = (int)cosShading.GetKeyValueAsNumber(PdfNames.ShadingType, -1);
			if (cosShading[PdfNames.ColorSpace] == null)
				return null;
			shading.ColorSpace = PdfColorSpace.CreateFromCosColorSpace(cosShading[PdfNames.ColorSpace]);
			// A Background array also switches UseBackground on; without it the 256-slot default
			// array stays.
			if (cosShading[PdfNames.Background] is PdfCosArray Background)
			{
				shading.UseBackground = true;
				shading.Background = Mivoza.Pdf.Render.NetCore.CosArrayConverter.ToDoubleArray(Background);
			}
			if (cosShading[PdfNames.BBox] is PdfCosArray BBox)
			{
				shading.Bbox = Mivoza.Pdf.Render.NetCore.CosArrayConverter.ToDoubleArray(BBox);
			}
			if (cosShading[PdfNames.Function] is PdfCosDictionary function)
			{
				PdfFunction PDFFunction = PdfFunction.CreateFromCosFunction(function);
				functionList.Add(PDFFunction);
			}
			else if (cosShading[PdfNames.Function] is PdfCosArray funcs)
			{
				if (funcs.Length != shading.ColorSpace.ColorComponentCount)
					return null;
				for (int index = 0; index < funcs.Length; index++)
				{
					PdfFunction PDFFunction = PdfFunction.CreateFromCosFunction(funcs[index] as PdfCosDictionary);
					functionList.Add(PDFFunction);
				}
			}
			shading.Functions = functionList.ToArray();
			// Only types 4 to 7 carry vertex data in a stream; for them the dictionary is taken as
			// a stream object and its decoded data is handed to the mesh reader.
			Stream PDFStream = null;
			if ((shadingType >= 4) && (shadingType <= 7))
			{
				PDFStream = (cosShading as PdfCosStream).DecodedStream;
			}
			// Function-based shading uses only the first function in the list.
			if (shadingType == 1)
			{
				ReadFunctionBasedShading(cosShading, shading, functionList[0]);
			}
			else if (shadingType == 2)
			{
				ReadAxialShading(cosShading, shading, functionList);
			}
			else if (shadingType == 3)
			{
				ReadRadialShading(cosShading, shading, functionList);
			}
			else if (shadingType == 4)
			{
				ReadFreeFormTriangleMesh(cosShading, shading, functionList, PDFStream);
			}
			else if (shadingType == 5)
			{
				ReadLatticeFormTriangleMesh(cosShading, shading, functionList, PDFStream);
			}
			else if (shadingType == 6)
			{
				ReadCoonsPatchMesh(cosShading, shading, functionList, PDFStream);
			}
			else if (shadingType == 7)
			{
				ReadTensorPatchMesh(cosShading, shading, functionList, PDFStream);
			}
			return shading;
		}

		/// <summary>
		/// Samples the function over a 32 by 32 grid of its Domain, evaluating each cell corner in
		/// domain space and only then mapping it through the Matrix entry, so colours come from the
		/// untransformed coordinates. Each cell becomes a quad, giving 2048 triangles. Colours are
		/// stored directly, because this path never builds a function table.
		/// </summary>
		private static void ReadFunctionBasedShading(PdfCosDictionary cosShading, GraphicShading shading, PdfFunction function)
		{
			double xMin;
			double yMin;
			double xMax;
			double yMax;
			ShadingVertex[] corners = new ShadingVertex[4]
			{
				new ShadingVertex(),
				new ShadingVertex(),
				new ShadingVertex(),
				new ShadingVertex()
			};
			xMin = yMin = 0;
			xMax = yMax = 1.0;
			if (cosShading[PdfNames.Domain] is PdfCosArray Domain)
			{
				if (Domain.Length == 4)
				{
					double[] Domains = Mivoza.Pdf.Render.NetCore.CosArrayConverter.ToDoubleArray(Domain);
					xMin = Domains[0];
					xMax = Domains[1];
					yMin = Domains[2];
					yMax = Domains[3];
				}
			}
			PdfMatrix Matrix = new PdfMatrix();
			// Anything other than a six-number array leaves the default-constructed matrix.
			if (cosShading[PdfNames.Matrix] is PdfCosArray matrix && matrix.Length == 6)
			{
				double[] matrices = Mivoza.Pdf.Render.NetCore.CosArrayConverter.ToDoubleArray(matrix);
				Matrix = new PdfMatrix(matrices[0], matrices[1], matrices[2], matrices[3], matrices[4], matrices[5]);
			}
			PdfPoint point = new PdfPoint();
			double[] input = new double[2];
			int column;
			int row;
			double cellX0;
			double cellY0;
			double cellX1;
			double cellY1;
			int corner;
			// Example: with Domain 0 1 0 2, row 3 spans y = 2*3/32 = 0.1875 to 2*4/32 = 0.25.
			for (row = 0; row < GraphicShading.MaxComponents; row++)
			{
				cellY0 = yMin + (yMax - yMin) * row / 32;
				cellY1 = yMin + (yMax - yMin) * (row + 1) / 32;
				for (column = 0; column < GraphicShading.MaxComponents; column++)
				{
					cellX0 = xMin + (xMax - xMin) * column / 32;
					cellX1 = xMin + (xMax - xMin) * (column + 1) / 32;
					corners[0].x = cellX0;
					corners[0].y = cellY0;
					corners[1].x = cellX1;
					corners[1].y = cellY0;
					corners[2].x = cellX1;
					corners[2].y = cellY1;
					corners[3].x = cellX0;
					corners[3].y = cellY1;
					// Corner coordinates are overwritten with transformed values here; the next
					// cell resets all four before evaluating again.
					for (corner = 0; corner < 4; corner++)
					{
						input[0] = corners[corner].x;
						input[1] = corners[corner].y;
						corners[corner].color = function.Calculate(input);
						point.X = corners[corner].x;
						point.Y = corners[corner].y;
						point = Matrix.TransformPoint(point.X, point.Y);
						corners[corner].x = point.X;
						corners[corner].y = point.Y;
					}
					AddQuad(shading, corners[0], corners[1], corners[2], corners[3]);
				}
			}
		}

		/// <summary>
		/// Stores the axis as two vertices and leaves colour lookup to the 256-entry table, so Mesh
		/// becomes x0, y0, 0, x1, y1, 0, where the third value of each vertex is a placeholder.
		/// Missing or wrong-sized Coords default to (0,0) to (1,1), Domain to 0..1, and Extend to
		/// false for both ends.
		/// </summary>
		internal static void ReadAxialShading(PdfCosDictionary cosShading, GraphicShading shading, List<PdfFunction> functions)
		{
			double x0 = 0;
			double y0 = 0;
			double x1 = 1.0;
			double y1 = 1.0;
			if (cosShading[PdfNames.Coords] is PdfCosArray Coords)
			{
				if (Coords.Length == 4)
				{
					double[] Coords1 = Mivoza.Pdf.Render.NetCore.CosArrayConverter.ToDoubleArray(Coords);
					x0 = Coords1[0];
					y0 = Coords1[1];
					x1 = Coords1[2];
					y1 = Coords1[3];
				}
			}
			double t0 = 0;
			double t1 = 1;
			if (cosShading[PdfNames.Domain] is PdfCosArray Domain)
			{
				if (Domain.Length == 2)
				{
					double[] Domains = Mivoza.Pdf.Render.NetCore.CosArrayConverter.ToDoubleArray(Domain);
					t0 = Domains[0];
					t1 = Domains[1];
				}
			}
			bool extendStart = false;
			bool extendEnd = false;
			if (cosShading[PdfNames.Extend] is PdfCosArray Extend)
			{
				if (Extend.Length == 2)
				{
					extendStart = Extend.GetElementAsBool(0);
					extendEnd = Extend.GetElementAsBool(1);
				}
			}
			// Must precede AddVertex: it sets UseFunction, which makes AddVertex write one colour
			// value per vertex.
			BuildFunctionTable(shading, functions, t0, t1);
			shading.Type = 0;
			shading.Extend[0] = extendStart;
			shading.Extend[1] = extendEnd;
			ShadingVertex start = new ShadingVertex();
			start.x = x0;
			start.y = y0;
			start.color[0] = 0;
			AddVertex(shading, start);
			ShadingVertex end = new ShadingVertex();
			end.x = x1;
			end.y = y1;
			end.color[0] = 0;
			AddVertex(shading, end);
		}

		/// <summary>
		/// Same layout as the axial reader, but the third value of each vertex carries the circle
		/// radius, giving Mesh x0, y0, r0, x1, y1, r1, and Type becomes 1. When Coords is absent or
		/// not six numbers, the circles sit at (0,0) and (1,1), both of radius 1.
		/// </summary>
		internal static void ReadRadialShading(PdfCosDictionary cosShading, GraphicShading shading, List<PdfFunction> functions)
		{
			double x0 = 0;
			double y0 = 0;
			double r0 = 1.0;
			double x1 = 1.0;
			double y1 = 1.0;
			double r1 = 1.0;
			if (cosShading[PdfNames.Coords] is PdfCosArray Coords)
			{
				if (Coords.Length == 6)
				{
					double[] Coords1 = Mivoza.Pdf.Render.NetCore.CosArrayConverter.ToDoubleArray(Coords);
					x0 = Coords1[0];
					y0 = Coords1[1];
					r0 = Coords1[2];
					x1 = Coords1[3];
					y1 = Coords1[4];
					r1 = Coords1[5];
				}
			}
			double t0 = 0.0;
			double t1 = 1.0;
			if (cosShading[PdfNames.Domain] is PdfCosArray Domain)
			{
				if (Domain.Length == 2)
				{
					double[] Domains = Mivoza.Pdf.Render.NetCore.CosArrayConverter.ToDoubleArray(Domain);
					t0 = Domains[0];
					t1 = Domains[1];
				}
			}

			bool extendStart = false;
			bool extendEnd = false;
			if (cosShading[PdfNames.Extend] is PdfCosArray Extend)
			{
				if (Extend.Length == 2)
				{
					extendStart = Extend.GetElementAsBool(0);
					extendEnd = Extend.GetElementAsBool(1);
				}
			}
			BuildFunctionTable(shading, functions, t0, t1);
			shading.Type = 1;
			shading.Extend[0] = extendStart;
			shading.Extend[1] = extendEnd;
			ShadingVertex start = new ShadingVertex();
			start.x = x0;
			start.y = y0;
			start.color[0] = r0;
			AddVertex(shading, start);
			ShadingVertex end = new ShadingVertex();
			end.x = x1;
			end.y = y1;
			end.color[0] = r1;
			AddVertex(shading, end);
		}

		/// <summary>
		/// Reads vertices made of a flag, x, y and colour until the bit reader runs out. Flag 0
		/// reads three vertices for one new triangle, and the flags of the second and third are
		/// read and ignored. Flag 1 continues from the last two vertices of the previous triangle,
		/// while flag 2 keeps the previous first vertex and its third, so one more vertex makes
		/// another triangle. Vertices with any other flag are read and dropped.
		/// </summary>
		internal static void ReadFreeFormTriangleMesh(PdfCosDictionary cosShading, GraphicShading shading, List<PdfFunction> functions, Stream stream)
		{
			int componentCount;
			int flag;
			int component;
			MeshParameters parameters = ReadMeshParameters(cosShading);
			// With functions, each vertex has one colour value, the function parameter, and the
			// table spans the first Decode colour range; without functions, one value per
			// colour-space component is read.
			if (functions.Count > 0)
			{
				componentCount = 1;
				BuildFunctionTable(shading, functions, parameters.componentMin[0], parameters.componentMax[0]);
			}
			else
			{
				componentCount = shading.ColorSpace.ColorComponentCount;
			}
			ShadingVertex first = new ShadingVertex();
			ShadingVertex second = new ShadingVertex();
			ShadingVertex third = new ShadingVertex();
			ShadingVertex vertex = new ShadingVertex();
			BitStreamReader reader = new BitStreamReader(stream);
			while (reader.MoreData)
			{
				flag = reader.ReadBits(parameters.bitsPerFlag);
				vertex.x = ReadScaledValue(reader, parameters.bitsPerCoordinate, parameters.xMin, parameters.xMax);
				vertex.y = ReadScaledValue(reader, parameters.bitsPerCoordinate, parameters.yMin, parameters.yMax);
				component = 0;
				for (; component < componentCount; component++)
				{
					vertex.color[component] = ReadScaledValue(reader, parameters.bitsPerComponent, parameters.componentMin[component], parameters.componentMax[component]);
				}
				switch (flag)
				{
					case 0:
						first = vertex;
						reader.ReadBits(parameters.bitsPerFlag);
						second.x = ReadScaledValue(reader, parameters.bitsPerCoordinate, parameters.xMin, parameters.xMax);
						second.y = ReadScaledValue(reader, parameters.bitsPerCoordinate, parameters.yMin, parameters.yMax);
						component = 0;
						for (; component < componentCount; component++)
						{
							second.color[component] = ReadScaledValue(reader, parameters.bitsPerComponent, parameters.componentMin[component], parameters.componentMax[component]);
						}
						reader.ReadBits(parameters.bitsPerFlag);
						third.x = ReadScaledValue(reader, parameters.bitsPerCoordinate, parameters.xMin, parameters.xMax);
						third.y = ReadScaledValue(reader, parameters.bitsPerCoordinate, parameters.yMin, parameters.yMax);
						component = 0;
						for (; component < componentCount; component++)
						{
							third.color[component] = ReadScaledValue(reader, parameters.bitsPerComponent, parameters.componentMin[component], parameters.componentMax[component]);
						}
						AddTriangle(shading, first, second, third);
						break;
					case 1:
						first = second;
						second = third;
						third = vertex;
						AddTriangle(shading, first, second, third);
						break;
					case 2:
						second = third;
						third = vertex;
						AddTriangle(shading, first, second, third);
						break;
				}
			}
		}

		/// <summary>
		/// Reads rows of VerticesPerRow vertices with no flags and joins each row to the one before
		/// it, column by column, into quads. Example: 3 vertices per row and 4 rows give 3 row
		/// pairs of 2 quads, 12 triangles. MoreData is only checked before each row starts.
		/// </summary>
		internal static void ReadLatticeFormTriangleMesh(PdfCosDictionary cosShading, GraphicShading shading, List<PdfFunction> functions, Stream stream)
		{
			BitStreamReader reader;
			int componentCount;
			ShadingVertex[] currentRow;
			ShadingVertex[] previousRow;
			bool firstRow;
			int column;
			int component;
			MeshParameters parameters = ReadMeshParameters(cosShading);
			if (functions.Count > 0)
			{
				componentCount = 1;
				BuildFunctionTable(shading, functions, parameters.componentMin[0], parameters.componentMax[0]);
			}
			else
			{
				componentCount = shading.ColorSpace.ColorComponentCount;
			}
			// Example: 16-bit coordinates and 3 components of 8 bits give 2*16 + 3*8 = 56 bits per
			// vertex; with 4 vertices per row one row needs 224 bits, 28 bytes, so a seekable
			// stream with fewer bytes left produces no mesh.
			long bitsPerVertex = (2L * parameters.bitsPerCoordinate) + ((long)componentCount * parameters.bitsPerComponent);
			if ((stream != null) && stream.CanSeek
				&& ((long)parameters.verticesPerRow * bitsPerVertex > (stream.Length - stream.Position) * 8))
			{
				// the data cannot hold more than one row, so no quad can be formed
				return;
			}
			currentRow = new ShadingVertex[parameters.verticesPerRow];
			previousRow = new ShadingVertex[parameters.verticesPerRow];
			column = 0;
			for (; column < parameters.verticesPerRow; column++)
			{
				currentRow[column] = new ShadingVertex();
				previousRow[column] = new ShadingVertex();
			}
			firstRow = true;
			reader = new BitStreamReader(stream);
			while (reader.MoreData)
			{
				column = 0;
				for (; column < parameters.verticesPerRow; column++)
				{
					currentRow[column].x = ReadScaledValue(reader, parameters.bitsPerCoordinate, parameters.xMin, parameters.xMax);
					currentRow[column].y = ReadScaledValue(reader, parameters.bitsPerCoordinate, parameters.yMin, parameters.yMax);
					for (component = 0; component < componentCount; component++)
					{
						currentRow[column].color[component] = ReadScaledValue(reader, parameters.bitsPerComponent, parameters.componentMin[component], parameters.componentMax[component]);
					}
				}
				// Quad corners go previous[c], previous[c+1], current[c+1], current[c], a cycle
				// around the cell as AddQuad expects.
				if (!firstRow)
				{
					column = 0;
					for (; column < (parameters.verticesPerRow - 1); column++)
					{
						AddQuad(shading, previousRow[column], previousRow[column + 1], currentRow[column + 1], currentRow[column]);
					}
				}
				// Swapping lets the next row overwrite the older buffer without allocating;
				// previousRow now holds the row just read.
				ShadingVertex[] swap = previousRow;
				previousRow = currentRow;
				currentRow = swap;
				firstRow = false;
			}
		}

		/// <summary>
		/// Decodes Coons patches of 12 boundary points and 4 corner colours. Flag 0 reads
		/// everything, while flags 1, 2 and 3 read only 8 points and 2 colours and take the first 4
		/// points and 2 colours from one side of the previous patch. Each accepted patch is halved
		/// three times in each direction, giving 64 quads or 128 triangles, and is saved as the
		/// previous patch. A nonzero flag before any patch, or a flag above 3, still consumes its
		/// data but draws nothing.
		/// </summary>
		internal static void ReadCoonsPatchMesh(PdfCosDictionary cosShading, GraphicShading shading, List<PdfFunction> functions, Stream stream)
		{
			bool addPatch;
			bool hasPrevious;
			double[][] previousColors = Mivoza.Pdf.Render.NetCore.JaggedArray.Create<double>(4, GraphicShading.MaxComponents);
			int componentCount;
			int index;
			int component;
			Vector2D[] previousPoints = new Vector2D[12];
			for (index = 0; index < previousPoints.Length; index++) previousPoints[index] = new Vector2D();
			MeshParameters parameters = ReadMeshParameters(cosShading);
			if (functions.Count > 0)
			{
				componentCount = 1;
				BuildFunctionTable(shading, functions, parameters.componentMin[0], parameters.componentMax[0]);
			}
			else
			{
				componentCount = shading.ColorSpace.ColorComponentCount;
			}
			hasPrevious = false;
			BitStreamReader reader = new BitStreamReader(stream);
			Vector2D[] points = new Vector2D[12];
			for (index = 0; index < points.Length; index++) points[index] = new Vector2D();
			double[][] colors = Mivoza.Pdf.Render.NetCore.JaggedArray.Create<double>(4, GraphicShading.MaxComponents);
			while (reader.MoreData)
			{
				int firstColor;
				int firstPoint;
				int flag = reader.ReadBits(parameters.bitsPerFlag);
				if (flag == 0)
				{
					firstPoint = 0;
					firstColor = 0;
				}
				else
				{
					firstPoint = 4;
					firstColor = 2;
				}
				for (index = firstPoint; index < 12; index++)
				{
					points[index].X = ReadScaledValue(reader, parameters.bitsPerCoordinate, parameters.xMin, parameters.xMax);
					points[index].Y = ReadScaledValue(
						reader, parameters.bitsPerCoordinate, parameters.yMin, parameters.yMax);
				}
				for (index = firstColor; index < 4; index++)
				{
					for (component = 0; component < componentCount; component++)
					{
						colors[index][component] = ReadScaledValue(
							reader, parameters.bitsPerComponent, parameters.componentMin[component], parameters.componentMax[component]);
					}
				}
				addPatch = false;
				if (flag == 0)
				{
					addPatch = true;
				}
				else if (((flag == 1) && hasPrevious))
				{
					// Flag 1 shares the previous patch's second side: points 3 to 6 and the
					// colours at its corners 1 and 2; flag 2 uses points 6 to 9 with colours 2 and
					// 3, and flag 3 uses 9, 10, 11, 0 with colours 3 and 0.
					points[0] = previousPoints[3];
					points[1] = previousPoints[4];
					points[2] = previousPoints[5];
					points[3] = previousPoints[6];
					Array.Copy(previousColors[1], colors[0], componentCount);
					Array.Copy(previousColors[2], colors[1], componentCount);
					addPatch = true;
				}
				else if (((flag == 2) && hasPrevious))
				{
					points[0] = previousPoints[6];
					points[1] = previousPoints[7];
					points[2] = previousPoints[8];
					points[3] = previousPoints[9];
					Array.Copy(previousColors[2], colors[0], componentCount);
					Array.Copy(previousColors[3], colors[1], componentCount);
					addPatch = true;
				}
				else if ((flag == 3) && hasPrevious)
				{
					points[0] = previousPoints[9];
					points[1] = previousPoints[10];
					points[2] = previousPoints[11];
					points[3] = previousPoints[0];
					Array.Copy(previousColors[3], colors[0], componentCount);
					Array.Copy(previousColors[0], colors[1], componentCount);
					addPatch = true;
				}
				if (addPatch)
				{
					// Type 6 makes BuildPatch compute the four inner control points from the
					// boundary.
					ShadingPatch patch = BuildPatch(6, points);
					for (index = 0; index < 4; index++)
					{
						Array.Copy(colors[index], patch.colors[index], componentCount);
					}
					// Levels 3 and 3 give 2^3 strips times 2^3 pieces, 64 sub-patches.
					SubdividePatchRows(shading, patch, 3, 3);
					for (index = 0; index < 12; index++) previousPoints[index] = points[index];
					for (index = 0; index < 4; index++)
					{
						Array.Copy(colors[index], previousColors[index], componentCount);
					}
					hasPrevious = true;
				}
			}
		}

		/// <summary>
		/// Uses the same flag handling and edge sharing as the Coons reader, but each patch has 16
		/// points; the last four are inner control points read from the stream rather than
		/// computed. Shared edges still come from boundary points 0 to 11 of the previous patch.
		/// </summary>
		internal static void ReadTensorPatchMesh(PdfCosDictionary cosShading, GraphicShading shading, List<PdfFunction> functions, Stream stream)
		{
			bool addPatch;
			bool hasPrevious;
			double[][] previousColors = Mivoza.Pdf.Render.NetCore.JaggedArray.Create<double>(4, GraphicShading.MaxComponents);
			int componentCount;
			int index;
			int component;
			Vector2D[] previousPoints = new Vector2D[16];
			for (index = 0; index < previousPoints.Length; index++) previousPoints[index] = new Vector2D();
			MeshParameters parameters = ReadMeshParameters(cosShading);
			if (functions.Count > 0)
			{
				componentCount = 1;
				BuildFunctionTable(shading, functions, parameters.componentMin[0], parameters.componentMax[0]);
			}
			else
			{
				componentCount = shading.ColorSpace.ColorComponentCount;
			}
			hasPrevious = false;
			BitStreamReader reader = new BitStreamReader(stream);
			Vector2D[] points = new Vector2D[16];
			for (index = 0; index < points.Length; index++) points[index] = new Vector2D();
			double[][] colors = Mivoza.Pdf.Render.NetCore.JaggedArray.Create<double>(4, GraphicShading.MaxComponents);
			while (reader.MoreData)
			{
				int firstColor;
				int firstPoint;
				int flag = reader.ReadBits(parameters.bitsPerFlag);
				if (flag == 0)
				{
					firstPoint = 0;
					firstColor = 0;
				}
				else
				{
					firstPoint = 4;
					firstColor = 2;
				}
				for (index = firstPoint; index < 16; index++)
				{
					points[index].X = ReadScaledValue(reader, parameters.bitsPerCoordinate, parameters.xMin, parameters.xMax);
					points[index].Y = ReadScaledValue(
						reader, parameters.bitsPerCoordinate, parameters.yMin, parameters.yMax);
				}
				for (index = firstColor; index < 4; index++)
				{
					for (component = 0; component < componentCount; component++)
					{
						colors[index][component] = ReadScaledValue(
							reader, parameters.bitsPerComponent, parameters.componentMin[component], parameters.componentMax[component]);
					}
				}
				addPatch = false;
				if (flag == 0)
				{
					addPatch = true;
				}
				else if (((flag == 1) && hasPrevious))
				{
					points[0] = previousPoints[3];
					points[1] = previousPoints[4];
					points[2] = previousPoints[5];
					points[3] = previousPoints[6];
					Array.Copy(previousColors[1], colors[0], componentCount);
					Array.Copy(previousColors[2], colors[1], componentCount);
					addPatch = true;
				}
				else if (((flag == 2) && hasPrevious))
				{
					points[0] = previousPoints[6];
					points[1] = previousPoints[7];
					points[2] = previousPoints[8];
					points[3] = previousPoints[9];
					Array.Copy(previousColors[2], colors[0], componentCount);
					Array.Copy(previousColors[3], colors[1], componentCount);
					addPatch = true;
				}
				else if ((flag == 3) && hasPrevious)
				{
					points[0] = previousPoints[9];
					points[1] = previousPoints[10];
					points[2] = previousPoints[11];
					points[3] = previousPoints[0];
					Array.Copy(previousColors[3], colors[0], componentCount);
					Array.Copy(previousColors[0], colors[1], componentCount);
					addPatch = true;
				}
				if (addPatch)
				{
					ShadingPatch patch = BuildPatch(7, points);
					for (index = 0; index < 4; index++)
					{
						Array.Copy(colors[index], patch.colors[index], componentCount);
					}
					SubdividePatchRows(shading, patch, 3, 3);
					for (index = 0; index < 16; index++) previousPoints[index] = points[index];
					for (index = 0; index < 4; index++)
					{
						// Copies whole 32-value colour rows; only the first componentCount values
						// are read back for the next patch.
						Array.Copy(colors[index], previousColors[index], colors[index].Length);
					}
					hasPrevious = true;
				}
			}
		}

		/// <summary>
		/// Expects corners in order around the quad and cuts along the diagonal from second to
		/// fourth; for example, corners A B C D give triangles A B D and B D C.
		/// </summary>
		private static void AddQuad(GraphicShading shading, ShadingVertex first, ShadingVertex second, ShadingVertex third, ShadingVertex fourth)
		{
			AddTriangle(shading, first, second, fourth);
			AddTriangle(shading, second, fourth, third);
		}

		private static void AddTriangle(GraphicShading shading, ShadingVertex first, ShadingVertex second, ShadingVertex third)
		{
			AddVertex(shading, first);
			AddVertex(shading, second);
			AddVertex(shading, third);
		}

		/// <summary>
		/// Writes 2 + n doubles: the position, then 1 value when UseFunction is set, else the
		/// colour-space component count; for example, CMYK without functions adds 6 values. The
		/// vertex's colour array must be at least that long.
		/// </summary>
		private static void AddVertex(GraphicShading shading, ShadingVertex vertex)
		{
			int componentCount = (shading.UseFunction) ? 1 : shading.ColorSpace.ColorComponentCount;
			shading.Mesh.Add(vertex.x);
			shading.Mesh.Add(vertex.y);
			for (int component = 0; component < componentCount; component++)
			{
				shading.Mesh.Add(vertex.color[component]);
			}
		}
		

		/// <summary>
		/// Sets UseFunction and fills the 256-row table either from one function returning all
		/// components or from one single-output function per component. A list of zero functions
		/// goes to the multi-function path and leaves only the 1 marker in column 0 of each row.
		/// </summary>
		internal static void BuildFunctionTable(GraphicShading shading, List<PdfFunction> functions, double t0, double t1)
		{
			shading.UseFunction = true;
			if (functions.Count == 1)
			{
				BuildSingleFunctionTable(shading, functions[0], t0, t1);
			}
			else
			{
				BuildMultiFunctionTable(shading, functions, t0, t1);
			}
		}

		// create 256 color entries from a single function
		internal static void BuildSingleFunctionTable(GraphicShading shading, PdfFunction function, double t0, double t1)
		{
			// Row index i maps linearly to t: i = 0 gives t0 and i = 255 gives t1, and with t0 = 0
			// and t1 = 2, i = 51 gives 0.4. The output values fill the row from column 0 and a 1
			// is put at the column equal to the colour-space component count, so RGB rows read r,
			// g, b, 1. An output longer than the 32-column row makes Array.Copy throw.
			int index;
			double[] input = new double[1];
			for (index = 0; index < 256; index++)
			{
				input[0] = t0 + ((index / (double)255) * (t1 - t0));
				double[] output = function.Calculate(input);
				Array.Copy(output, 0, shading.Function[index], 0, output.Length);
				shading.Function[index][shading.ColorSpace.ColorComponentCount] = 1;
			}
		}

		// create 256 color entries from one function per color component
		internal static void BuildMultiFunctionTable(GraphicShading shading, List<PdfFunction> functions, double t0, double t1)
		{
			// Each function contributes only its first output, stored in the column matching its
			// position in the list, and the 1 goes in the column after the last function; three
			// functions give rows f0, f1, f2, 1.
			int index;
			int functionIndex;
			double[] input = new double[1];
			for (index = 0; index < 256; index++)
			{
				input[0] = t0 + ((index / (double)255) * (t1 - t0));
				functionIndex = 0;
				while (functionIndex < functions.Count)
				{
					double[] output = functions[functionIndex].Calculate(input);
					shading.Function[index][functionIndex] = output[0];
					functionIndex++;
				}
				shading.Function[index][functionIndex] = 1;
			}
		}

		// Gets variables that are common for all mesh shading types
		internal static MeshParameters ReadMeshParameters(PdfCosDictionary cosShading)
		{
			// Starts from the ranges 0..1 for x, y and every colour component, then overrides them
			// from a Decode array of at least six numbers: the x range, the y range, then one min
			// and max pair per component, up to the componentMin length. Example: Decode 0 612 0
			// 792 0 1 0 1 0 1 sets x to 0..612, y to 0..792 and three components to 0..1; an odd
			// trailing number is ignored.
			int index;
			int componentCount;
			MeshParameters parameters = new MeshParameters();
			parameters.xMin = parameters.yMin = 0;
			parameters.xMax = parameters.yMax = 1;
			index = 0;
			for (; index < parameters.componentMin.Length; index++)
			{
				parameters.componentMin[index] = 0;
				parameters.componentMax[index] = 1;
			}
			parameters.verticesPerRow = (int)cosShading.GetKeyValueAsNumber(PdfNames.VerticesPerRow, 0.0);
			parameters.bitsPerFlag = (int)cosShading.GetKeyValueAsNumber(PdfNames.BitsPerFlag, 0.0);
			parameters.bitsPerCoordinate = (int)cosShading.GetKeyValueAsNumber(PdfNames.BitsPerCoordinate, 0.0);
			parameters.bitsPerComponent = (int)cosShading.GetKeyValueAsNumber(PdfNames.BitsPerComponent, 0.0);
			if (cosShading[PdfNames.Decode] is PdfCosArray Decode)
			{
				if (Decode.Length >= 6)
				{
					double[] Decodes = Mivoza.Pdf.Render.NetCore.CosArrayConverter.ToDoubleArray(Decode);
					componentCount = Math.Min((Decodes.Length - 4) / 2, parameters.componentMin.Length);
					parameters.xMin = Decodes[0];
					parameters.xMax = Decodes[1];
					parameters.yMin = Decodes[2];
					parameters.yMax = Decodes[3];
					index = 0;
					for (; index < componentCount; index++)
					{
						parameters.componentMin[index] = Decodes[4 + (index * 2)];
						parameters.componentMax[index] = Decodes[5 + (index * 2)];
					}
				}
			}
			// Entries missing from the dictionary read as 0 and so fall into the fallbacks below.
			if (parameters.verticesPerRow < 2)
			{
				parameters.verticesPerRow = 2; // Minimum value required
			}
			// Allowed flag widths are 2, 4 and 8; anything else becomes 8.
			if ((parameters.bitsPerFlag != 2) && (parameters.bitsPerFlag != 4) && (parameters.bitsPerFlag != 8))
			{
				parameters.bitsPerFlag = 8;
			}
			// Accepted coordinate widths are 1, 2, 4, 8, 12, 16, 24 and 32; others become 8.
			if ((parameters.bitsPerCoordinate != 1) && (parameters.bitsPerCoordinate != 2) && (parameters.bitsPerCoordinate != 4)
				&& (parameters.bitsPerCoordinate != 8) && (parameters.bitsPerCoordinate != 12) && (parameters.bitsPerCoordinate != 16)
				&& (parameters.bitsPerCoordinate != 24) && (parameters.bitsPerCoordinate != GraphicShading.MaxComponents))
			{
				parameters.bitsPerCoordinate = 8;
			}
			if ((parameters.bitsPerComponent != 1) && (parameters.bitsPerComponent != 2) && (parameters.bitsPerComponent != 4)
				&& (parameters.bitsPerComponent != 8) && (parameters.bitsPerComponent != 12) && (parameters.bitsPerComponent != 16))
			{
				parameters.bitsPerComponent = 8;
			}
			return parameters;
		}

		// Reads next value from bit stream reader and scales to valid range
		internal static double ReadScaledValue(BitStreamReader reader, int bits, double min, double max)
		{
			// Maps a code of the given width linearly onto min..max, with the largest code 2^bits
			// - 1 landing exactly on max. Example: 8 bits, range 0..612, code 128 gives 612 * 128
			// / 255, about 307.2; code 0 gives 0.
			double scale = 1 / (System.Math.Pow(2, bits) - 1);
			return min + (reader.ReadBits(bits) * (max - min) * scale);
		}

		/// <summary>
		/// Places the boundary points into a 4 by 4 grid in stream order: along row 0, down column
		/// 3, back along row 3, up column 0. Point 0 is corner [0][0], 3 is [0][3], 6 is [3][3] and
		/// 9 is [3][0]. Type 6 derives the four inner points; type 7 takes them from points 12 to
		/// 15 in the order [1][1], [1][2], [2][2], [2][1]. Other types leave the grid as newly
		/// constructed.
		/// </summary>
		internal static ShadingPatch BuildPatch(int shadingType, Vector2D[] points)
		{
			ShadingPatch patch = new ShadingPatch();
			if (shadingType == 6)
			{
				patch.points[0][0] = points[0];
				patch.points[0][1] = points[1];
				patch.points[0][2] = points[2];
				patch.points[0][3] = points[3];
				patch.points[1][3] = points[4];
				patch.points[2][3] = points[5];
				patch.points[3][3] = points[6];
				patch.points[3][2] = points[7];
				patch.points[3][1] = points[8];
				patch.points[3][0] = points[9];
				patch.points[2][0] = points[10];
				patch.points[1][0] = points[11];
				patch.points[1][1] = ComputeInnerPoint(patch.points[0][0], patch.points[0][1], patch.points[1][0],
														patch.points[0][3], patch.points[3][0], patch.points[3][1],
														patch.points[1][3], patch.points[3][3]);
				patch.points[1][2] = ComputeInnerPoint(patch.points[0][3], patch.points[0][2], patch.points[1][3],
														patch.points[0][0], patch.points[3][3], patch.points[3][2],
														patch.points[1][0], patch.points[3][0]);
				patch.points[2][1] = ComputeInnerPoint(patch.points[3][0], patch.points[3][1], patch.points[2][0],
														patch.points[3][3], patch.points[0][0], patch.points[0][1],
														patch.points[2][3], patch.points[0][3]);
				patch.points[2][2] = ComputeInnerPoint(patch.points[3][3], patch.points[3][2], patch.points[2][3],
														patch.points[3][0], patch.points[0][3], patch.points[0][2],
														patch.points[2][0], patch.points[0][0]);
			}
			else if (shadingType == 7)
			{
				patch.points[0][0] = points[0];
				patch.points[0][1] = points[1];
				patch.points[0][2] = points[2];
				patch.points[0][3] = points[3];
				patch.points[1][3] = points[4];
				patch.points[2][3] = points[5];
				patch.points[3][3] = points[6];
				patch.points[3][2] = points[7];
				patch.points[3][1] = points[8];
				patch.points[3][0] = points[9];
				patch.points[2][0] = points[10];
				patch.points[1][0] = points[11];
				patch.points[1][1] = points[12];
				patch.points[1][2] = points[13];
				patch.points[2][2] = points[14];
				patch.points[2][1] = points[15];
			}
			return patch;
		}

		/// <summary>
		/// Weighted sum over 9, with weight -4 for the nearest corner, 6 for its two edge
		/// neighbours, -2 for the two corners sharing an edge with it, 3 for the two far edge
		/// points and -1 for the opposite corner; the weights add to 9, so an evenly spaced grid
		/// gives its own inner point back. Example in x where each point's x equals its column:
		/// -4*0 + 6*(1+0) - 2*(3+0) + 3*(1+3) - 1*3 = 9, and 9 / 9 gives 1, column 1.
		/// </summary>
		internal static Vector2D ComputeInnerPoint(Vector2D corner, Vector2D adjacent1, Vector2D adjacent2, Vector2D opposite1,
								Vector2D opposite2, Vector2D far1, Vector2D far2, Vector2D farCorner)
		{
			Vector2D result = new Vector2D();
			result.X = (-4 * corner.X);
			result.X += 6 * (adjacent1.X + adjacent2.X);
			result.X += (-2) * (opposite1.X + opposite2.X);
			result.X += 3 * (far1.X + far2.X);
			result.X += (-1) * farCorner.X;
			result.X /= 9;
			result.Y = (-4 * corner.Y);
			result.Y += 6 * (adjacent1.Y + adjacent2.Y);
			result.Y += (-2) * (opposite1.Y + opposite2.Y);
			result.Y += 3 * (far1.Y + far2.Y);
			result.Y += (-1) * farCorner.Y;
			result.Y /= 9;
			return result;
		}

		// Part of the patch mesh algorithm, subdivides the patch rows
		// level indicates recursion level
		internal static void SubdividePatchRows(GraphicShading shading, ShadingPatch patch, int rowLevel, int columnLevel)
		{
			// Halves the patch, then recurses on both halves until rowLevel reaches 0, when each
			// piece is handed to the column subdivision; a starting rowLevel of n gives 2^n
			// pieces. The starting rowLevel must be at least 1, since 0 would be decremented to -1
			// and never meet the stop test.
			ShadingPatch first = new ShadingPatch();
			ShadingPatch second = new ShadingPatch();
			SplitPatchRows(patch, first, second);
			rowLevel--;
			if (rowLevel == 0)
			{
				SubdividePatchColumns(first, shading, columnLevel);
				SubdividePatchColumns(second, shading, columnLevel);
				return;
			}
			SubdividePatchRows(shading, first, rowLevel, columnLevel);
			SubdividePatchRows(shading, second, rowLevel, columnLevel);
		}

		/// <summary>
		/// Cuts every row curve at its midpoint, so first keeps the side toward column 0 and second
		/// the side toward column 3. Colour 0 sits at [0][0], 1 at [0][3], 2 at [3][3] and 3 at
		/// [3][0], so the new corners on the cut get the averages of colours 0 and 1 and of colours
		/// 2 and 3, and both halves share them.
		/// </summary>
		internal static void SplitPatchRows(ShadingPatch patch, ShadingPatch first, ShadingPatch second)
		{
			SplitCurve(patch.points[0], first.points[0], second.points[0], 1);
			SplitCurve(patch.points[1], first.points[1], second.points[1], 1);
			SplitCurve(patch.points[2], first.points[2], second.points[2], 1);
			SplitCurve(patch.points[3], first.points[3], second.points[3], 1);
			Array.Copy(patch.colors[0], first.colors[0], patch.colors[0].Length);
			Average(first.colors[1], patch.colors[0], patch.colors[1]);
			Average(first.colors[2], patch.colors[2], patch.colors[3]);
			Array.Copy(patch.colors[3], first.colors[3], patch.colors[3].Length);
			Array.Copy(first.colors[1], second.colors[0], first.colors[1].Length);
			Array.Copy(patch.colors[1], second.colors[1], patch.colors[1].Length);
			Array.Copy(patch.colors[2], second.colors[2], patch.colors[2].Length);
			Array.Copy(first.colors[2], second.colors[3], first.colors[2].Length);
		}

		/// <summary>
		/// Runs over the full length of result, so both inputs must be at least that long.
		/// </summary>
		internal static void Average(double[] result, double[] first, double[] second)
		{
			for (int index = 0; index < result.Length; index++)
			{
				// average values of channels
				result[index] = (first[index] + second[index]) * 0.5;
			}
		}

		/// <summary>
		/// Splits a cubic Bezier, given by the points at 0, step, 2*step and 3*step, at its halfway
		/// parameter by repeated midpoints, writing the left half into first and the right half
		/// into second; both halves share the middle point. Example with x values 0, 2, 4, 6: first
		/// gets 0, 1, 2, 3 and second gets 3, 4, 5, 6.
		/// </summary>
		internal static void SplitCurve(Vector2D[] curve, Vector2D[] first, Vector2D[] second, int step)
		{
			double midX = (curve[step].X + curve[2 * step].X) * 0.5;
			double midY = (curve[step].Y + curve[2 * step].Y) * 0.5;
			first[step].X = (curve[0].X + curve[step].X) * 0.5;
			first[step].Y = (curve[0].Y + curve[step].Y) * 0.5;
			second[2 * step].X = (curve[2 * step].X + curve[3 * step].X) * 0.5;
			second[2 * step].Y = (curve[2 * step].Y + curve[3 * step].Y) * 0.5;
			first[2 * step].X = (first[step].X + midX) * 0.5;
			first[2 * step].Y = (first[step].Y + midY) * 0.5;
			second[step].X = (midX + second[2 * step].X) * 0.5;
			second[step].Y = (midY + second[2 * step].Y) * 0.5;
			first[3 * step].X = (first[2 * step].X + second[step].X) * 0.5;
			first[3 * step].Y = (first[2 * step].Y + second[step].Y) * 0.5;
			second[0].X = (first[2 * step].X + second[step].X) * 0.5;
			second[0].Y = (first[2 * step].Y + second[step].Y) * 0.5;
			first[0].X = curve[0].X;
			first[0].Y = curve[0].Y;
			second[3 * step].X = curve[3 * step].X;
			second[3 * step].Y = curve[3 * step].Y;
		}

		/// <summary>
		/// Uses the same recursion as the row split but across columns; at level 0 each piece
		/// becomes a quad through AddPatch, so a starting level of 3 gives 8 quads per call.
		/// </summary>
		internal static void SubdividePatchColumns(ShadingPatch patch, GraphicShading shading, int level)
		{
			ShadingPatch first = new ShadingPatch();
			ShadingPatch second = new ShadingPatch();
			SplitPatchColumns(patch, first, second);
			level--;
			if (level == 0)
			{
				AddPatch(first, shading);
				AddPatch(second, shading);
				return;
			}
			SubdividePatchColumns(first, shading, level);
			SubdividePatchColumns(second, shading, level);
		}

		/// <summary>
		/// Gathers column c from every row into a temporary array so the same curve splitter works
		/// in the other direction; first keeps the side toward row 0. The new corners on the cut
		/// take the averages of colours 1 and 2 and of colours 0 and 3.
		/// </summary>
		internal static void SplitPatchColumns(ShadingPatch patch, ShadingPatch first, ShadingPatch second)
		{
			for (int column = 0; column < 4; column++)
			{
				SplitCurve(Array.ConvertAll(patch.points, row => row[column]), Array.ConvertAll(first.points, row => row[column]), Array.ConvertAll(second.points, row => row[column]), 1);
			}
			Array.Copy(patch.colors[0], first.colors[0], patch.colors[0].Length);
			Array.Copy(patch.colors[1], first.colors[1], patch.colors[1].Length);
			Average(first.colors[2], patch.colors[1], patch.colors[2]);
			Average(first.colors[3], patch.colors[0], patch.colors[3]);
			Array.Copy(first.colors[3], second.colors[0], first.colors[3].Length);
			Array.Copy(first.colors[2], second.colors[1], first.colors[2].Length);
			Array.Copy(patch.colors[2], second.colors[2], patch.colors[2].Length);
			Array.Copy(patch.colors[3], second.colors[3], patch.colors[3].Length);
		}

		/// <summary>
		/// Uses only the four corner points and colours: the inner control points shape the pieces
		/// only during subdivision, and each final piece is drawn as a flat quad in corner order
		/// [0][0], [0][3], [3][3], [3][0].
		/// </summary>
		internal static void AddPatch(ShadingPatch patch, GraphicShading shading)
		{
			ShadingVertex v0 = new ShadingVertex();
			ShadingVertex v1 = new ShadingVertex();
			ShadingVertex v2 = new ShadingVertex();
			ShadingVertex v3 = new ShadingVertex();
			v0.x = patch.points[0][0].X;
			v0.y = patch.points[0][0].Y;
			Array.Copy(patch.colors[0], v0.color, v0.color.Length);
			v1.x = patch.points[0][3].X;
			v1.y = patch.points[0][3].Y;
			Array.Copy(patch.colors[1], v1.color, v1.color.Length);
			v2.x = patch.points[3][3].X;
			v2.y = patch.points[3][3].Y;
			Array.Copy(patch.colors[2], v2.color, v2.color.Length);
			v3.x = patch.points[3][0].X;
			v3.y = patch.points[3][0].Y;
			Array.Copy(patch.colors[3], v3.color, v3.color.Length);
			AddQuad(shading, v0, v1, v2, v3);
		}
	}
}
