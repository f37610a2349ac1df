/*
 * Converts between a temperature value and colour components using two static lookup tables,
 * rgbTable for RGB triples and xyzTable for X, Y, Z triples. Both tables are sorted by ascending
 * temperature on the same grid, one row per 100 from 1700 to 25000. GetRgb and GetXyz go from
 * temperature to colour: they return an exact row when the temperature is on the grid, interpolate
 * linearly between the two neighbouring rows when it is not, and return all zeros outside the
 * range. FindByRgb and GetXyzFromRgb go the other way by scanning rgbTable from the lowest
 * temperature, and GetXyzFromRgb then passes the temperature it finds to GetXyz. The tables are
 * the only shared state, so the members can be called in any order.
 */
using System;

namespace Recipe {
    /// <summary>
    /// Every member is static and reads the two tables, so callers use the class name directly and
    /// an instance would carry no state of its own.
    /// </summary>
    internal sealed class ColorTemperature
        {
        /// <summary>
        /// Each row holds red, green and blue as hex literals between 0x00 and 0xff, followed by a
        /// temperature. Several members rely on the rows staying in ascending temperature order
        /// with no repeated temperature. GetRgb stops at the first row that is hotter than the
        /// request, Minimum and Maximum read the two ends, and FindByRgb and GetXyzFromRgb return
        /// the first match, which is the coolest one. Some neighbouring rows have identical
        /// components (11200 and 11300, for example), so more than one temperature can map to the
        /// same colour.
        /// </summary>
        private static RgbEntry[] rgbTable =
        {
                    new RgbEntry (0xff,0x31,0x00,1700),
                   new RgbEntry (0xff,0x35,0x00,1800),
                   new RgbEntry (0xff,0x3a,0x00,1900),
                   new RgbEntry (0xff,0x3f,0x02,2000),
                   new RgbEntry (0xff,0x45,0x04,2100),
                   new RgbEntry (0xff,0x4b,0x07,2200),
                   new RgbEntry (0xff,0x50,0x0a,2300),
                   new RgbEntry (0xff,0x56,0x0d,2400),
                   new RgbEntry (0xff,0x5b,0x10,2500),
                   new RgbEntry (0xff,0x61,0x14,2600),
                   new RgbEntry (0xff,0x66,0x18,2700),
                   new RgbEntry (0xff,0x6b,0x1d,2800),
                   new RgbEntry (0xff,0x70,0x21,2900),
                   new RgbEntry (0xff,0x75,0x26,3000),
                   new RgbEntry (0xff,0x7a,0x2b,3100),
                   new RgbEntry (0xff,0x7f,0x30,3200),
                   new RgbEntry (0xff,0x83,0x35,3300),
                   new RgbEntry (0xff,0x88,0x3b,3400),
                  new RgbEntry (0xff,0x8d,0x40,3500),
                  new RgbEntry (0xff,0x91,0x46,3600),
                  new RgbEntry (0xff,0x95,0x4c,3700),
                  new RgbEntry (0xff,0x9a,0x52,3800),
                  new RgbEntry (0xff,0x9e,0x58,3900),
                  new RgbEntry (0xff,0xa2,0x5e,4000),
                  new RgbEntry (0xff,0xa6,0x64,4100),
                  new RgbEntry (0xff,0xaa,0x6a,4200),
                  new RgbEntry (0xff,0xae,0x71,4300),
                  new RgbEntry (0xff,0xb2,0x77,4400),
                  new RgbEntry (0xff,0xb5,0x7d,4500),
                  new RgbEntry (0xff,0xb9,0x84,4600),
                  new RgbEntry (0xff,0xbc,0x8a,4700),
                  new RgbEntry (0xff,0xc0,0x91,4800),
                  new RgbEntry (0xff,0xc3,0x97,4900),
                  new RgbEntry (0xff,0xc7,0x9e,5000),
                  new RgbEntry (0xff,0xca,0xa4,5100),
                  new RgbEntry (0xff,0xcd,0xaa,5200),
                  new RgbEntry (0xff,0xd0,0xb1,5300),
                  new RgbEntry (0xff,0xd3,0xb7,5400),
                  new RgbEntry (0xff,0xd6,0xbe,5500),
                  new RgbEntry (0xff,0xd9,0xc4,5600),
                  new RgbEntry (0xff,0xdc,0xca,5700),
                  new RgbEntry (0xff,0xdf,0xd1,5800),
                  new RgbEntry (0xff,0xe2,0xd7,5900),
                  new RgbEntry (0xff,0xe4,0xdd,6000),
                  new RgbEntry (0xff,0xe7,0xe3,6100),
                  new RgbEntry (0xff,0xe9,0xe9,6200),
                  new RgbEntry (0xff,0xec,0xef,6300),
                  new RgbEntry (0xff,0xee,0xf5,6400),
                  new RgbEntry (0xff,0xf1,0xfb,6500),
                  new RgbEntry (0xfd,0xf1,0xff,6600),
                  new RgbEntry (0xf7,0xee,0xff,6700),
                  new RgbEntry (0xf2,0xeb,0xff,6800),
                  new RgbEntry (0xed,0xe8,0xff,6900),
                  new RgbEntry (0xe8,0xe6,0xff,7000),
                  new RgbEntry (0xe4,0xe3,0xff,7100),
                  new RgbEntry (0xdf,0xe0,0xff,7200),
                  new RgbEntry (0xdb,0xde,0xff,7300),
                  new RgbEntry (0xd7,0xdc,0xff,7400),
                  new RgbEntry (0xd3,0xd9,0xff,7500),
                  new RgbEntry (0xd0,0xd7,0xff,7600),
                  new RgbEntry (0xcc,0xd5,0xff,7700),
                  new RgbEntry (0xc9,0xd3,0xff,7800),
                  new RgbEntry (0xc6,0xd1,0xff,7900),
                  new RgbEntry (0xc3,0xd0,0xff,8000),
                  new RgbEntry (0xc0,0xce,0xff,8100),
                  new RgbEntry (0xbd,0xcc,0xff,8200),
                  new RgbEntry (0xbb,0xca,0xff,8300),
                  new RgbEntry (0xb8,0xc9,0xff,8400),
                  new RgbEntry (0xb6,0xc7,0xff,8500),
                  new RgbEntry (0xb3,0xc6,0xff,8600),
                  new RgbEntry (0xb1,0xc4,0xff,8700),
                  new RgbEntry (0xaf,0xc3,0xff,8800),
                  new RgbEntry (0xad,0xc2,0xff,8900),
                  new RgbEntry (0xab,0xc0,0xff,9000),
                  new RgbEntry (0xa9,0xbf,0xff,9100),
                  new RgbEntry (0xa7,0xbe,0xff,9200),
                  new RgbEntry (0xa5,0xbd,0xff,9300),
                  new RgbEntry (0xa3,0xbb,0xff,9400),
                  new RgbEntry (0xa2,0xba,0xff,9500),
                  new RgbEntry (0xa0,0xb9,0xff,9600),
                  new RgbEntry (0x9e,0xb8,0xff,9700),
                  new RgbEntry (0x9d,0xb7,0xff,9800),
                  new RgbEntry (0x9b,0xb6,0xff,9900),
                  new RgbEntry (0x9a,0xb5,0xff,10000),
                  new RgbEntry (0x98,0xb4,0xff,10100),
                  new RgbEntry (0x97,0xb3,0xff,10200),
                  new RgbEntry (0x96,0xb2,0xff,10300),
                  new RgbEntry (0x94,0xb2,0xff,10400),
                  new RgbEntry (0x93,0xb1,0xff,10500),
                  new RgbEntry (0x92,0xb0,0xff,10600),
                  new RgbEntry (0x91,0xaf,0xff,10700),
                  new RgbEntry (0x90,0xae,0xff,10800),
                  new RgbEntry (0x8f,0xae,0xff,10900),
                  new RgbEntry (0x8e,0xad,0xff,11000),
                  new RgbEntry (0x8d,0xac,0xff,11100),
                  new RgbEntry (0x8b,0xab,0xff,11200),
                  new RgbEntry (0x8b,0xab,0xff,11300),
                  new RgbEntry (0x8a,0xaa,0xff,11400),
                  new RgbEntry (0x89,0xa9,0xff,11500),
                  new RgbEntry (0x88,0xa9,0xff,11600),
                  new RgbEntry (0x87,0xa8,0xff,11700),
                  new RgbEntry (0x86,0xa7,0xff,11800),
                  new RgbEntry (0x85,0xa7,0xff,11900),
                  new RgbEntry (0x84,0xa6,0xff,12000),
                  new RgbEntry (0x83,0xa6,0xff,12100),
                  new RgbEntry (0x83,0xa5,0xff,12200),
                  new RgbEntry (0x82,0xa5,0xff,12300),
                  new RgbEntry (0x81,0xa4,0xff,12400),
                  new RgbEntry (0x80,0xa3,0xff,12500),
                  new RgbEntry (0x80,0xa3,0xff,12600),
                  new RgbEntry (0x7f,0xa2,0xff,12700),
                  new RgbEntry (0x7e,0xa2,0xff,12800),
                  new RgbEntry (0x7e,0xa1,0xff,12900),
                  new RgbEntry (0x7d,0xa1,0xff,13000),
                  new RgbEntry (0x7c,0xa1,0xff,13100),
                  new RgbEntry (0x7c,0xa0,0xff,13200),
                  new RgbEntry (0x7b,0xa0,0xff,13300),
                  new RgbEntry (0x7b,0x9f,0xff,13400),
                  new RgbEntry (0x7a,0x9f,0xff,13500),
                  new RgbEntry (0x79,0x9e,0xff,13600),
                  new RgbEntry (0x79,0x9e,0xff,13700),
                  new RgbEntry (0x78,0x9e,0xff,13800),
                  new RgbEntry (0x78,0x9d,0xff,13900),
                  new RgbEntry (0x77,0x9d,0xff,14000),
                  new RgbEntry (0x77,0x9c,0xff,14100),
                  new RgbEntry (0x76,0x9c,0xff,14200),
                  new RgbEntry (0x76,0x9c,0xff,14300),
                  new RgbEntry (0x75,0x9b,0xff,14400),
                  new RgbEntry (0x75,0x9b,0xff,14500),
                  new RgbEntry (0x74,0x9b,0xff,14600),
                  new RgbEntry (0x74,0x9a,0xff,14700),
                  new RgbEntry (0x73,0x9a,0xff,14800),
                  new RgbEntry (0x73,0x9a,0xff,14900),
                  new RgbEntry (0x73,0x99,0xff,15000),
                  new RgbEntry (0x72,0x99,0xff,15100),
                  new RgbEntry (0x72,0x99,0xff,15200),
                  new RgbEntry (0x71,0x98,0xff,15300),
                  new RgbEntry (0x71,0x98,0xff,15400),
                  new RgbEntry (0x71,0x98,0xff,15500),
                  new RgbEntry (0x70,0x97,0xff,15600),
                  new RgbEntry (0x70,0x97,0xff,15700),
                  new RgbEntry (0x6f,0x97,0xff,15800),
                  new RgbEntry (0x6f,0x96,0xff,15900),
                  new RgbEntry (0x6f,0x96,0xff,16000),
                  new RgbEntry (0x6e,0x96,0xff,16100),
                  new RgbEntry (0x6e,0x96,0xff,16200),
                  new RgbEntry (0x6e,0x95,0xff,16300),
                  new RgbEntry (0x6d,0x95,0xff,16400),
                  new RgbEntry (0x6d,0x95,0xff,16500),
                  new RgbEntry (0x6d,0x95,0xff,16600),
                  new RgbEntry (0x6c,0x94,0xff,16700),
                  new RgbEntry (0x6c,0x94,0xff,16800),
                  new RgbEntry (0x6c,0x94,0xff,16900),
                  new RgbEntry (0x6b,0x94,0xff,17000),
                  new RgbEntry (0x6b,0x93,0xff,17100),
                  new RgbEntry (0x6b,0x93,0xff,17200),
                  new RgbEntry (0x6b,0x93,0xff,17300),
                  new RgbEntry (0x6a,0x93,0xff,17400),
                  new RgbEntry (0x6a,0x93,0xff,17500),
                  new RgbEntry (0x6a,0x92,0xff,17600),
                  new RgbEntry (0x69,0x92,0xff,17700),
                  new RgbEntry (0x69,0x92,0xff,17800),
                  new RgbEntry (0x69,0x92,0xff,17900),
                  new RgbEntry (0x69,0x91,0xff,18000),
                  new RgbEntry (0x68,0x91,0xff,18100),
                  new RgbEntry (0x68,0x91,0xff,18200),
                  new RgbEntry (0x68,0x91,0xff,18300),
                  new RgbEntry (0x68,0x91,0xff,18400),
                  new RgbEntry (0x67,0x90,0xff,18500),
                  new RgbEntry (0x67,0x90,0xff,18600),
                  new RgbEntry (0x67,0x90,0xff,18700),
                  new RgbEntry (0x67,0x90,0xff,18800),
                  new RgbEntry (0x66,0x90,0xff,18900),
                  new RgbEntry (0x66,0x90,0xff,19000),
                  new RgbEntry (0x66,0x8f,0xff,19100),
                  new RgbEntry (0x66,0x8f,0xff,19200),
                  new RgbEntry (0x66,0x8f,0xff,19300),
                  new RgbEntry (0x65,0x8f,0xff,19400),
                  new RgbEntry (0x65,0x8f,0xff,19500),
                  new RgbEntry (0x65,0x8f,0xff,19600),
                  new RgbEntry (0x65,0x8e,0xff,19700),
                  new RgbEntry (0x65,0x8e,0xff,19800),
                  new RgbEntry (0x64,0x8e,0xff,19900),
                  new RgbEntry (0x64,0x8e,0xff,20000),
                  new RgbEntry (0x64,0x8e,0xff,20100),
                  new RgbEntry (0x64,0x8e,0xff,20200),
                  new RgbEntry (0x64,0x8d,0xff,20300),
                  new RgbEntry (0x63,0x8d,0xff,20400),
                  new RgbEntry (0x63,0x8d,0xff,20500),
                  new RgbEntry (0x63,0x8d,0xff,20600),
                  new RgbEntry (0x63,0x8d,0xff,20700),
                  new RgbEntry (0x63,0x8d,0xff,20800),
                  new RgbEntry (0x63,0x8d,0xff,20900),
                  new RgbEntry (0x62,0x8c,0xff,21000),
                  new RgbEntry (0x62,0x8c,0xff,21100),
                  new RgbEntry (0x62,0x8c,0xff,21200),
                  new RgbEntry (0x62,0x8c,0xff,21300),
                  new RgbEntry (0x62,0x8c,0xff,21400),
                  new RgbEntry (0x62,0x8c,0xff,21500),
                  new RgbEntry (0x61,0x8c,0xff,21600),
                  new RgbEntry (0x61,0x8c,0xff,21700),
                  new RgbEntry (0x61,0x8b,0xff,21800),
                  new RgbEntry (0x61,0x8b,0xff,21900),
                  new RgbEntry (0x61,0x8b,0xff,22000),
                  new RgbEntry (0x61,0x8b,0xff,22100),
                  new RgbEntry (0x60,0x8b,0xff,22200),
                  new RgbEntry (0x60,0x8b,0xff,22300),
                  new RgbEntry (0x60,0x8b,0xff,22400),
                  new RgbEntry (0x60,0x8b,0xff,22500),
                  new RgbEntry (0x60,0x8a,0xff,22600),
                  new RgbEntry (0x60,0x8a,0xff,22700),
                  new RgbEntry (0x60,0x8a,0xff,22800),
                  new RgbEntry (0x5f,0x8a,0xff,22900),
                  new RgbEntry (0x5f,0x8a,0xff,23000),
                  new RgbEntry (0x5f,0x8a,0xff,23100),
                  new RgbEntry (0x5f,0x8a,0xff,23200),
                  new RgbEntry (0x5f,0x8a,0xff,23300),
                  new RgbEntry (0x5f,0x8a,0xff,23400),
                  new RgbEntry (0x5f,0x89,0xff,23500),
                  new RgbEntry (0x5f,0x89,0xff,23600),
                  new RgbEntry (0x5e,0x89,0xff,23700),
                  new RgbEntry (0x5e,0x89,0xff,23800),
                  new RgbEntry (0x5e,0x89,0xff,23900),
                  new RgbEntry (0x5e,0x89,0xff,24000),
                  new RgbEntry (0x5e,0x89,0xff,24100),
                  new RgbEntry (0x5e,0x89,0xff,24200),
                  new RgbEntry (0x5e,0x89,0xff,24300),
                  new RgbEntry (0x5e,0x89,0xff,24400),
                  new RgbEntry (0x5d,0x88,0xff,24500),
                  new RgbEntry (0x5d,0x88,0xff,24600),
                  new RgbEntry (0x5d,0x88,0xff,24700),
                  new RgbEntry (0x5d,0x88,0xff,24800),
                  new RgbEntry (0x5d,0x88,0xff,24900),
                  new RgbEntry (0x5d,0x88,0xff,25000)
                    };



        /// <summary>
        /// Uses the same temperature grid as rgbTable, 1700 to 25000 in steps of 100, so every
        /// temperature that GetXyzFromRgb picks from rgbTable matches a row here exactly. Y is 1.0
        /// in every row. The literals are doubles, and XyzEntry narrows each one to float when it
        /// stores it. The ascending order is required for the same reasons as in rgbTable.
        /// </summary>
        private static XyzEntry[] xyzTable =
        {
                    new XyzEntry (1.3874e+00,  1.0000e+00,  8.6000e-02, 1700),
                    new XyzEntry (1.3466e+00,  1.0000e+00,  1.0370e-01, 1800),
                    new XyzEntry (1.3090e+00,  1.0000e+00,  1.2340e-01, 1900),
                    new XyzEntry (1.2750e+00,  1.0000e+00,  1.4480e-01, 2000),
                    new XyzEntry (1.2445e+00,  1.0000e+00,  1.6740e-01, 2100),
                    new XyzEntry (1.2173e+00,  1.0000e+00,  1.9110e-01, 2200),
                    new XyzEntry (1.1930e+00,  1.0000e+00,  2.1540e-01, 2300),
                    new XyzEntry (1.1712e+00,  1.0000e+00,  2.4020e-01, 2400),
                    new XyzEntry (1.1517e+00,  1.0000e+00,  2.6550e-01, 2500),
                    new XyzEntry (1.1342e+00,  1.0000e+00,  2.9100e-01, 2600),
                    new XyzEntry (1.1185e+00,  1.0000e+00,  3.1660e-01, 2700),
                    new XyzEntry (1.1044e+00,  1.0000e+00,  3.4240e-01, 2800),
                    new XyzEntry (1.0916e+00,  1.0000e+00,  3.6820e-01, 2900),
                    new XyzEntry (1.0802e+00,  1.0000e+00,  3.9400e-01, 3000),
                    new XyzEntry (1.0698e+00,  1.0000e+00,  4.1970e-01, 3100),
                    new XyzEntry (1.0604e+00,  1.0000e+00,  4.4540e-01, 3200),
                    new XyzEntry (1.0519e+00,  1.0000e+00,  4.7090e-01, 3300),
                    new XyzEntry (1.0441e+00,  1.0000e+00,  4.9630e-01, 3400),
                    new XyzEntry (1.0371e+00,  1.0000e+00,  5.2140e-01, 3500),
                    new XyzEntry (1.0306e+00,  1.0000e+00,  5.4640e-01, 3600),
                    new XyzEntry (1.0248e+00,  1.0000e+00,  5.7120e-01, 3700),
                    new XyzEntry (1.0194e+00,  1.0000e+00,  5.9580e-01, 3800),
                    new XyzEntry (1.0145e+00,  1.0000e+00,  6.2020e-01, 3900),
                    new XyzEntry (1.0100e+00,  1.0000e+00,  6.4470e-01, 4000),
                    new XyzEntry (1.0058e+00,  1.0000e+00,  6.6830e-01, 4100),
                    new XyzEntry (1.0020e+00,  1.0000e+00,  6.9150e-01, 4200),
                    new XyzEntry (9.9850e-01,  1.0000e+00,  7.1430e-01, 4300),
                    new XyzEntry (9.9530e-01,  1.0000e+00,  7.3670e-01, 4400),
                    new XyzEntry (9.9230e-01,  1.0000e+00,  7.5870e-01, 4500),
                    new XyzEntry (9.8970e-01,  1.0000e+00,  7.8040e-01, 4600),
                    new XyzEntry (9.8730e-01,  1.0000e+00,  8.0160e-01, 4700),
                    new XyzEntry (9.8510e-01,  1.0000e+00,  8.2250e-01, 4800),
                    new XyzEntry (9.8310e-01,  1.0000e+00,  8.4290e-01, 4900),
                    new XyzEntry (9.8120e-01,  1.0000e+00,  8.6300e-01, 5000),
                    new XyzEntry (9.7960e-01,  1.0000e+00,  8.8270e-01, 5100),
                    new XyzEntry (9.7810e-01,  1.0000e+00,  9.0200e-01, 5200),
                    new XyzEntry (9.7680e-01,  1.0000e+00,  9.2100e-01, 5300),
                    new XyzEntry (9.7560e-01,  1.0000e+00,  9.3950e-01, 5400),
                    new XyzEntry (9.7450e-01,  1.0000e+00,  9.5770e-01, 5500),
                    new XyzEntry (9.7350e-01,  1.0000e+00,  9.7560e-01, 5600),
                    new XyzEntry (9.7260e-01,  1.0000e+00,  9.9310e-01, 5700),
                    new XyzEntry (9.7190e-01,  1.0000e+00,  1.0102e+00, 5800),
                    new XyzEntry (9.7120e-01,  1.0000e+00,  1.0270e+00, 5900),
                    new XyzEntry (9.7060e-01,  1.0000e+00,  1.0435e+00, 6000),
                    new XyzEntry (9.7010e-01,  1.0000e+00,  1.0596e+00, 6100),
                    new XyzEntry (9.6960e-01,  1.0000e+00,  1.0755e+00, 6200),
                    new XyzEntry (9.6920e-01,  1.0000e+00,  1.0910e+00, 6300),
                    new XyzEntry (9.6890e-01,  1.0000e+00,  1.1062e+00, 6400),
                    new XyzEntry (9.6860e-01,  1.0000e+00,  1.1211e+00, 6500),
                    new XyzEntry (9.6840e-01,  1.0000e+00,  1.1356e+00, 6600),
                    new XyzEntry (9.6820e-01,  1.0000e+00,  1.1500e+00, 6700),
                    new XyzEntry (9.6800e-01,  1.0000e+00,  1.1640e+00, 6800),
                    new XyzEntry (9.6790e-01,  1.0000e+00,  1.1777e+00, 6900),
                    new XyzEntry (9.6780e-01,  1.0000e+00,  1.1912e+00, 7000),
                    new XyzEntry (9.6780e-01,  1.0000e+00,  1.2044e+00, 7100),
                    new XyzEntry (9.6780e-01,  1.0000e+00,  1.2173e+00, 7200),
                    new XyzEntry (9.6780e-01,  1.0000e+00,  1.2300e+00, 7300),
                    new XyzEntry (9.6790e-01,  1.0000e+00,  1.2425e+00, 7400),
                    new XyzEntry (9.6790e-01,  1.0000e+00,  1.2547e+00, 7500),
                    new XyzEntry (9.6800e-01,  1.0000e+00,  1.2666e+00, 7600),
                    new XyzEntry (9.6810e-01,  1.0000e+00,  1.2783e+00, 7700),
                    new XyzEntry (9.6830e-01,  1.0000e+00,  1.2898e+00, 7800),
                    new XyzEntry (9.6840e-01,  1.0000e+00,  1.3011e+00, 7900),
                    new XyzEntry (9.6860e-01,  1.0000e+00,  1.3122e+00, 8000),
                    new XyzEntry (9.6880e-01,  1.0000e+00,  1.3230e+00, 8100),
                    new XyzEntry (9.6900e-01,  1.0000e+00,  1.3337e+00, 8200),
                    new XyzEntry (9.6920e-01,  1.0000e+00,  1.3441e+00, 8300),
                    new XyzEntry (9.6940e-01,  1.0000e+00,  1.3544e+00, 8400),
                    new XyzEntry (9.6960e-01,  1.0000e+00,  1.3644e+00, 8500),
                    new XyzEntry (9.6980e-01,  1.0000e+00,  1.3743e+00, 8600),
                    new XyzEntry (9.7010e-01,  1.0000e+00,  1.3840e+00, 8700),
                    new XyzEntry (9.7030e-01,  1.0000e+00,  1.3935e+00, 8800),
                    new XyzEntry (9.7060e-01,  1.0000e+00,  1.4028e+00, 8900),
                    new XyzEntry (9.7080e-01,  1.0000e+00,  1.4120e+00, 9000),
                    new XyzEntry (9.7110e-01,  1.0000e+00,  1.4209e+00, 9100),
                    new XyzEntry (9.7140e-01,  1.0000e+00,  1.4298e+00, 9200),
                    new XyzEntry (9.7160e-01,  1.0000e+00,  1.4384e+00, 9300),
                    new XyzEntry (9.7190e-01,  1.0000e+00,  1.4469e+00, 9400),
                    new XyzEntry (9.7220e-01,  1.0000e+00,  1.4553e+00, 9500),
                    new XyzEntry (9.7250e-01,  1.0000e+00,  1.4635e+00, 9600),
                    new XyzEntry (9.7270e-01,  1.0000e+00,  1.4716e+00, 9700),
                    new XyzEntry (9.7300e-01,  1.0000e+00,  1.4795e+00, 9800),
                    new XyzEntry (9.7330e-01,  1.0000e+00,  1.4873e+00, 9900),
                    new XyzEntry (9.7360e-01,  1.0000e+00,  1.4949e+00, 10000),
                    new XyzEntry (9.7390e-01,  1.0000e+00,  1.5024e+00, 10100),
                    new XyzEntry (9.7420e-01,  1.0000e+00,  1.5098e+00, 10200),
                    new XyzEntry (9.7450e-01,  1.0000e+00,  1.5171e+00, 10300),
                    new XyzEntry (9.7480e-01,  1.0000e+00,  1.5242e+00, 10400),
                    new XyzEntry (9.7510e-01,  1.0000e+00,  1.5312e+00, 10500),
                    new XyzEntry (9.7540e-01,  1.0000e+00,  1.5381e+00, 10600),
                    new XyzEntry (9.7570e-01,  1.0000e+00,  1.5449e+00, 10700),
                    new XyzEntry (9.7590e-01,  1.0000e+00,  1.5516e+00, 10800),
                    new XyzEntry (9.7620e-01,  1.0000e+00,  1.5581e+00, 10900),
                    new XyzEntry (9.7650e-01,  1.0000e+00,  1.5646e+00, 11000),
                    new XyzEntry (9.7680e-01,  1.0000e+00,  1.5709e+00, 11100),
                    new XyzEntry (9.7710e-01,  1.0000e+00,  1.5771e+00, 11200),
                    new XyzEntry (9.7740e-01,  1.0000e+00,  1.5833e+00, 11300),
                    new XyzEntry (9.7770e-01,  1.0000e+00,  1.5893e+00, 11400),
                    new XyzEntry (9.7800e-01,  1.0000e+00,  1.5952e+00, 11500),
                    new XyzEntry (9.7820e-01,  1.0000e+00,  1.6011e+00, 11600),
                    new XyzEntry (9.7850e-01,  1.0000e+00,  1.6068e+00, 11700),
                    new XyzEntry (9.7880e-01,  1.0000e+00,  1.6125e+00, 11800),
                    new XyzEntry (9.7910e-01,  1.0000e+00,  1.6181e+00, 11900),
                    new XyzEntry (9.7940e-01,  1.0000e+00,  1.6235e+00, 12000),
                    new XyzEntry (9.7960e-01,  1.0000e+00,  1.6289e+00, 12100),
                    new XyzEntry (9.7990e-01,  1.0000e+00,  1.6343e+00, 12200),
                    new XyzEntry (9.8020e-01,  1.0000e+00,  1.6395e+00, 12300),
                    new XyzEntry (9.8040e-01,  1.0000e+00,  1.6446e+00, 12400),
                    new XyzEntry (9.8070e-01,  1.0000e+00,  1.6497e+00, 12500),
                    new XyzEntry (9.8100e-01,  1.0000e+00,  1.6547e+00, 12600),
                    new XyzEntry (9.8120e-01,  1.0000e+00,  1.6596e+00, 12700),
                    new XyzEntry (9.8150e-01,  1.0000e+00,  1.6645e+00, 12800),
                    new XyzEntry (9.8180e-01,  1.0000e+00,  1.6693e+00, 12900),
                    new XyzEntry (9.8200e-01,  1.0000e+00,  1.6740e+00, 13000),
                    new XyzEntry (9.8230e-01,  1.0000e+00,  1.6786e+00, 13100),
                    new XyzEntry (9.8250e-01,  1.0000e+00,  1.6832e+00, 13200),
                    new XyzEntry (9.8280e-01,  1.0000e+00,  1.6877e+00, 13300),
                    new XyzEntry (9.8300e-01,  1.0000e+00,  1.6921e+00, 13400),
                    new XyzEntry (9.8330e-01,  1.0000e+00,  1.6965e+00, 13500),
                    new XyzEntry (9.8350e-01,  1.0000e+00,  1.7008e+00, 13600),
                    new XyzEntry (9.8380e-01,  1.0000e+00,  1.7050e+00, 13700),
                    new XyzEntry (9.8400e-01,  1.0000e+00,  1.7092e+00, 13800),
                    new XyzEntry (9.8420e-01,  1.0000e+00,  1.7133e+00, 13900),
                    new XyzEntry (9.8450e-01,  1.0000e+00,  1.7174e+00, 14000),
                    new XyzEntry (9.8470e-01,  1.0000e+00,  1.7214e+00, 14100),
                    new XyzEntry (9.8490e-01,  1.0000e+00,  1.7254e+00, 14200),
                    new XyzEntry (9.8520e-01,  1.0000e+00,  1.7293e+00, 14300),
                    new XyzEntry (9.8540e-01,  1.0000e+00,  1.7331e+00, 14400),
                    new XyzEntry (9.8560e-01,  1.0000e+00,  1.7369e+00, 14500),
                    new XyzEntry (9.8590e-01,  1.0000e+00,  1.7407e+00, 14600),
                    new XyzEntry (9.8610e-01,  1.0000e+00,  1.7443e+00, 14700),
                    new XyzEntry (9.8630e-01,  1.0000e+00,  1.7480e+00, 14800),
                    new XyzEntry (9.8650e-01,  1.0000e+00,  1.7516e+00, 14900),
                    new XyzEntry (9.8670e-01,  1.0000e+00,  1.7551e+00, 15000),
                    new XyzEntry (9.8690e-01,  1.0000e+00,  1.7586e+00, 15100),
                    new XyzEntry (9.8720e-01,  1.0000e+00,  1.7621e+00, 15200),
                    new XyzEntry (9.8740e-01,  1.0000e+00,  1.7655e+00, 15300),
                    new XyzEntry (9.8760e-01,  1.0000e+00,  1.7688e+00, 15400),
                    new XyzEntry (9.8780e-01,  1.0000e+00,  1.7722e+00, 15500),
                    new XyzEntry (9.8800e-01,  1.0000e+00,  1.7754e+00, 15600),
                    new XyzEntry (9.8820e-01,  1.0000e+00,  1.7787e+00, 15700),
                    new XyzEntry (9.8840e-01,  1.0000e+00,  1.7819e+00, 15800),
                    new XyzEntry (9.8860e-01,  1.0000e+00,  1.7850e+00, 15900),
                    new XyzEntry (9.8880e-01,  1.0000e+00,  1.7881e+00, 16000),
                    new XyzEntry (9.8900e-01,  1.0000e+00,  1.7912e+00, 16100),
                    new XyzEntry (9.8920e-01,  1.0000e+00,  1.7942e+00, 16200),
                    new XyzEntry (9.8940e-01,  1.0000e+00,  1.7972e+00, 16300),
                    new XyzEntry (9.8960e-01,  1.0000e+00,  1.8002e+00, 16400),
                    new XyzEntry (9.8970e-01,  1.0000e+00,  1.8031e+00, 16500),
                    new XyzEntry (9.8990e-01,  1.0000e+00,  1.8060e+00, 16600),
                    new XyzEntry (9.9010e-01,  1.0000e+00,  1.8088e+00, 16700),
                    new XyzEntry (9.9030e-01,  1.0000e+00,  1.8117e+00, 16800),
                    new XyzEntry (9.9050e-01,  1.0000e+00,  1.8144e+00, 16900),
                    new XyzEntry (9.9070e-01,  1.0000e+00,  1.8172e+00, 17000),
                    new XyzEntry (9.9080e-01,  1.0000e+00,  1.8199e+00, 17100),
                    new XyzEntry (9.9100e-01,  1.0000e+00,  1.8226e+00, 17200),
                    new XyzEntry (9.9120e-01,  1.0000e+00,  1.8252e+00, 17300),
                    new XyzEntry (9.9140e-01,  1.0000e+00,  1.8279e+00, 17400),
                    new XyzEntry (9.9150e-01,  1.0000e+00,  1.8304e+00, 17500),
                    new XyzEntry (9.9170e-01,  1.0000e+00,  1.8330e+00, 17600),
                    new XyzEntry (9.9190e-01,  1.0000e+00,  1.8355e+00, 17700),
                    new XyzEntry (9.9200e-01,  1.0000e+00,  1.8380e+00, 17800),
                    new XyzEntry (9.9220e-01,  1.0000e+00,  1.8405e+00, 17900),
                    new XyzEntry (9.9240e-01,  1.0000e+00,  1.8429e+00, 18000),
                    new XyzEntry (9.9250e-01,  1.0000e+00,  1.8454e+00, 18100),
                    new XyzEntry (9.9270e-01,  1.0000e+00,  1.8477e+00, 18200),
                    new XyzEntry (9.9280e-01,  1.0000e+00,  1.8501e+00, 18300),
                    new XyzEntry (9.9300e-01,  1.0000e+00,  1.8524e+00, 18400),
                    new XyzEntry (9.9320e-01,  1.0000e+00,  1.8547e+00, 18500),
                    new XyzEntry (9.9330e-01,  1.0000e+00,  1.8570e+00, 18600),
                    new XyzEntry (9.9350e-01,  1.0000e+00,  1.8593e+00, 18700),
                    new XyzEntry (9.9360e-01,  1.0000e+00,  1.8615e+00, 18800),
                    new XyzEntry (9.9380e-01,  1.0000e+00,  1.8637e+00, 18900),
                    new XyzEntry (9.9390e-01,  1.0000e+00,  1.8659e+00, 19000),
                    new XyzEntry (9.9410e-01,  1.0000e+00,  1.8680e+00, 19100),
                    new XyzEntry (9.9420e-01,  1.0000e+00,  1.8702e+00, 19200),
                    new XyzEntry (9.9440e-01,  1.0000e+00,  1.8723e+00, 19300),
                    new XyzEntry (9.9450e-01,  1.0000e+00,  1.8744e+00, 19400),
                    new XyzEntry (9.9460e-01,  1.0000e+00,  1.8764e+00, 19500),
                    new XyzEntry (9.9480e-01,  1.0000e+00,  1.8785e+00, 19600),
                    new XyzEntry (9.9490e-01,  1.0000e+00,  1.8805e+00, 19700),
                    new XyzEntry (9.9510e-01,  1.0000e+00,  1.8825e+00, 19800),
                    new XyzEntry (9.9520e-01,  1.0000e+00,  1.8845e+00, 19900),
                    new XyzEntry (9.9530e-01,  1.0000e+00,  1.8864e+00, 20000),
                    new XyzEntry (9.9550e-01,  1.0000e+00,  1.8884e+00, 20100),
                    new XyzEntry (9.9560e-01,  1.0000e+00,  1.8903e+00, 20200),
                    new XyzEntry (9.9570e-01,  1.0000e+00,  1.8922e+00, 20300),
                    new XyzEntry (9.9590e-01,  1.0000e+00,  1.8941e+00, 20400),
                    new XyzEntry (9.9600e-01,  1.0000e+00 , 1.8959e+00, 20500),
                    new XyzEntry (9.9610e-01,  1.0000e+00 , 1.8978e+00, 20600),
                    new XyzEntry (9.9630e-01,  1.0000e+00 , 1.8996e+00, 20700),
                    new XyzEntry (9.9640e-01,  1.0000e+00 , 1.9014e+00, 20800),
                    new XyzEntry (9.9650e-01,  1.0000e+00 , 1.9032e+00, 20900),
                    new XyzEntry (9.9660e-01,  1.0000e+00 , 1.9050e+00, 21000),
                    new XyzEntry (9.9680e-01,  1.0000e+00 , 1.9067e+00, 21100),
                    new XyzEntry (9.9690e-01,  1.0000e+00 , 1.9084e+00, 21200),
                    new XyzEntry (9.9700e-01,  1.0000e+00 , 1.9101e+00, 21300),
                    new XyzEntry (9.9710e-01,  1.0000e+00 , 1.9118e+00, 21400),
                    new XyzEntry (9.9720e-01,  1.0000e+00 , 1.9135e+00, 21500),
                    new XyzEntry (9.9740e-01,  1.0000e+00 , 1.9152e+00, 21600),
                    new XyzEntry (9.9750e-01,  1.0000e+00 , 1.9168e+00, 21700),
                    new XyzEntry (9.9760e-01,  1.0000e+00 , 1.9185e+00, 21800),
                    new XyzEntry (9.9770e-01,  1.0000e+00 , 1.9201e+00, 21900),
                    new XyzEntry (9.9780e-01,  1.0000e+00 , 1.9217e+00, 22000),
                    new XyzEntry (9.9790e-01,  1.0000e+00 , 1.9233e+00, 22100),
                    new XyzEntry (9.9810e-01,  1.0000e+00 , 1.9248e+00, 22200),
                    new XyzEntry (9.9820e-01,  1.0000e+00 , 1.9264e+00, 22300),
                    new XyzEntry (9.9830e-01,  1.0000e+00 , 1.9279e+00, 22400),
                    new XyzEntry (9.9840e-01,  1.0000e+00 , 1.9295e+00, 22500),
                    new XyzEntry (9.9850e-01,  1.0000e+00 , 1.9310e+00, 22600),
                    new XyzEntry (9.9860e-01,  1.0000e+00 , 1.9325e+00, 22700),
                    new XyzEntry (9.9870e-01,  1.0000e+00 , 1.9339e+00, 22800),
                    new XyzEntry (9.9880e-01,  1.0000e+00 , 1.9354e+00, 22900),
                    new XyzEntry (9.9890e-01,  1.0000e+00 , 1.9369e+00, 23000),
                    new XyzEntry (9.9900e-01,  1.0000e+00 , 1.9383e+00, 23100),
                    new XyzEntry (9.9910e-01,  1.0000e+00 , 1.9397e+00, 23200),
                    new XyzEntry (9.9920e-01,  1.0000e+00 , 1.9412e+00, 23300),
                    new XyzEntry (9.9930e-01,  1.0000e+00 , 1.9426e+00, 23400),
                    new XyzEntry (9.9940e-01,  1.0000e+00 , 1.9440e+00, 23500),
                    new XyzEntry (9.9950e-01,  1.0000e+00 , 1.9453e+00, 23600),
                    new XyzEntry (9.9960e-01,  1.0000e+00 , 1.9467e+00, 23700),
                    new XyzEntry (9.9970e-01,  1.0000e+00 , 1.9480e+00, 23800),
                    new XyzEntry (9.9980e-01,  1.0000e+00 , 1.9494e+00, 23900),
                    new XyzEntry (9.9990e-01,  1.0000e+00 , 1.9507e+00, 24000),
                    new XyzEntry (1.0000e+00,  1.0000e+00 , 1.9520e+00, 24100),
                    new XyzEntry (1.0001e+00,  1.0000e+00 , 1.9533e+00, 24200),
                    new XyzEntry (1.0002e+00,  1.0000e+00 , 1.9546e+00, 24300),
                    new XyzEntry (1.0003e+00,  1.0000e+00 , 1.9559e+00, 24400),
                    new XyzEntry (1.0004e+00,  1.0000e+00 , 1.9572e+00, 24500),
                    new XyzEntry (1.0005e+00,  1.0000e+00 , 1.9584e+00, 24600),
                    new XyzEntry (1.0006e+00,  1.0000e+00 , 1.9597e+00, 24700),
                    new XyzEntry (1.0007e+00,  1.0000e+00 , 1.9609e+00, 24800),
                    new XyzEntry (1.0008e+00,  1.0000e+00 , 1.9622e+00, 24900),
                    new XyzEntry (1.0009e+00,  1.0000e+00 , 1.9634e+00, 25000)
        };

        /// <summary>
        /// Returns a new three-element array ordered red, green, blue. A grid temperature copies
        /// its row as it is. A temperature between two rows is interpolated and rounded to whole
        /// numbers. Anything outside the table range gives {0, 0, 0}. Because each call builds a
        /// fresh array, callers may change the result without affecting the table or later calls.
        /// </summary>
        public static Int32[] GetRgb(Int32 colorTemp) {
            Int32[] rgb = new Int32[3];
            float f, p;

            // Below the first row there is nothing to interpolate from, so an all-zero array is
            // returned. No in-range result can be all zero, because interpolation stays between
            // two rows and every row has a nonzero component. Callers can therefore use all zeros
            // to spot an out-of-range request.
            if (colorTemp < rgbTable[0].Temperature) {
                return new Int32[3];
            }
            // The same all-zero result is returned above the last row. Together these two guards
            // keep colorTemp within [first, last] for the scan that follows.
            if (colorTemp > rgbTable[rgbTable.Length - 1].Temperature) {
                return new Int32[3];
            }
            // With colorTemp inside the range, the loop either returns on an exact row or breaks
            // at the first row with a higher temperature. That index is at least 1, because row 0
            // either matches exactly (and returns) or is below colorTemp. It never runs past the
            // end, because the last row is at least colorTemp and an equal last row returns. This
            // keeps i - 1 and i valid below. The scan is linear, so a request costs up to one pass
            // over the table.
            Int32 i = 0;
            for (i = 0; i < rgbTable.Length; i++) {
                if (rgbTable[i].Temperature == colorTemp) {
                    rgb[0] = rgbTable[i].Red;
                    rgb[1] = rgbTable[i].Green;
                    rgb[2] = rgbTable[i].Blue;
                    return rgb;
                }
                if (rgbTable[i].Temperature > colorTemp) {
                    break;
                }
            }
            // ct1 < colorTemp < ct2 always holds here, and with the 100-step grid the gap between
            // them is 100, so the division below never divides by zero.
            Int32 ct1 = rgbTable[i - 1].Temperature;
            Int32 ct2 = rgbTable[i].Temperature;
            // p is how far colorTemp lies between the two rows, and f is the weight on the lower
            // row. For example, 1750 gives p = (1750 - 1700) / (1800 - 1700) = 0.5 and f = 0.5. A
            // request of 1725 gives p = 0.25 and f = 0.75, so it leans towards the 1700 row.
            p = ((float)colorTemp - (float)ct1) / ((float)ct2 - (float)ct1);
            f = 1.0f - p;
            // The float sum is widened to double for Math.Round, which with zero digits rounds
            // halves to the nearest even number by default. Neighbours of 10 and 13 at p = 0.5
            // give 11.5, which becomes 12, while 12.5 would also become 12. Each result lies
            // between the two neighbouring components, so it stays within 0..255.
            rgb[0] = (Int32)Math.Round(f * rgbTable[i - 1].Red + p * rgbTable[i].Red, 0);
            rgb[1] = (Int32)Math.Round(f * rgbTable[i - 1].Green + p * rgbTable[i].Green, 0);
            rgb[2] = (Int32)Math.Round(f * rgbTable[i - 1].Blue + p * rgbTable[i].Blue, 0);
            return rgb;
        }

        /// <summary>
        /// Works like GetRgb but uses xyzTable and returns a new float array ordered X, Y, Z with
        /// no rounding. An exact grid temperature copies its row, a temperature between rows is
        /// linearly interpolated, and a temperature outside 1700..25000 gives {0, 0, 0}.
        /// </summary>
        public static Single[] GetXyz(Int32 colorTemp) {
            Single[] xyz = new Single[3];
            Single f, p;

            // An out-of-range request gives Y = 0. In-range results have Y at or very near 1.0,
            // because every row's Y is 1.0 and the weights f and p add up to one, so a zero Y
            // marks a miss.
            if (colorTemp < xyzTable[0].Temperature) {
                return new Single[3];
            }
            if (colorTemp > xyzTable[xyzTable.Length - 1].Temperature) {
                return new Single[3];
            }
            Int32 i = 0;
            // The same bracketing argument as in GetRgb applies: after the range guards, the loop
            // either returns on an exact row or breaks at an index between 1 and Length - 1.
            for (i = 0; i < xyzTable.Length; i++) {
                if (xyzTable[i].Temperature == colorTemp) {
                    xyz[0] = xyzTable[i].X;
                    xyz[1] = xyzTable[i].Y;
                    xyz[2] = xyzTable[i].Z;
                    return xyz;
                }
                if (xyzTable[i].Temperature > colorTemp) {
                    break;
                }
            }
            Int32 ct1 = xyzTable[i - 1].Temperature;
            Int32 ct2 = xyzTable[i].Temperature;
            // For example, 2050 lies halfway between rows 2000 and 2100, so p = 0.5 and each
            // output component is the plain average of the two rows' components.
            p = ((float)colorTemp - (float)ct1) / ((float)ct2 - (float)ct1);
            f = 1.0f - p;
            // All of this is float arithmetic with no rounding, so interpolated values can carry
            // small float errors. Results for on-grid temperatures come straight from the stored
            // floats.
            xyz[0] = f * xyzTable[i - 1].X + p * xyzTable[i].X;
            xyz[1] = f * xyzTable[i - 1].Y + p * xyzTable[i].Y;
            xyz[2] = f * xyzTable[i - 1].Z + p * xyzTable[i].Z;
            return xyz;
        }

        /// <summary>
        /// Builds a new RGBData from row 0, which is the lowest temperature (1700) only because the
        /// table is ascending. The components and the temperature are int copies, so changing the
        /// returned object leaves rgbTable unchanged.
        /// </summary>
        public static RGBData Minimum {
            get {
                RGBData ni = new RGBData ();
                ni.RED = rgbTable[0].Red;
                ni.GREEN = rgbTable[0].Green;
                ni.BLUE = rgbTable[0].Blue;
                ni.TEMP = rgbTable[0].Temperature;
                return ni;
            }
        }

        /// <summary>
        /// Builds a new RGBData from the last row, which is the highest temperature (25000) in the
        /// ascending table. Like Minimum, it returns a new object on every call.
        /// </summary>
        public static RGBData Maximum {
            get {
                RGBData ni = new RGBData ();
                ni.RED = rgbTable[rgbTable.Length - 1].Red;
                ni.GREEN = rgbTable[rgbTable.Length - 1].Green;
                ni.BLUE = rgbTable[rgbTable.Length - 1].Blue;
                ni.TEMP = rgbTable[rgbTable.Length - 1].Temperature;
                return ni;
            }
        }

        /// <summary>
        /// Finds the row whose three components all equal the given ones and returns that row's
        /// values and temperature as a new RGBData. There is no tolerance or interpolation, so a
        /// colour that lies between rows gives no match. For duplicate colours the ascending scan
        /// returns the coolest temperature; for example, the identical 11200 and 11300 rows resolve
        /// to 11200.
        /// </summary>
        public static RGBData FindByRgb (RGBValue rgb) {
            // The scan runs from the first row upwards, and the first full match wins, so the
            // order of rows decides which temperature duplicates return.
            foreach (RgbEntry fl in rgbTable) {
                if (fl.Red == rgb.RED) {
                    if (fl.Green == rgb.GREEN) {
                        if (fl.Blue == rgb.BLUE) {
                            RGBData tt = new RGBData ();
                            tt.RED = fl.Red;
                            tt.GREEN = fl.Green;
                            tt.BLUE = fl.Blue;
                            tt.TEMP = fl.Temperature;
                            return tt;
                        }
                    }
                }
            }
            // This is reached only when no row matches all three components, so callers must
            // handle a null result.
            return null;
        }

        /// <summary>
        /// Picks a temperature from colour components and returns GetXyz of that temperature. The
        /// chosen row is the first one, in ascending temperature order, whose red is at most the
        /// given red and whose green and blue are at least the given values. For example, (255, 0,
        /// 0) passes every test on the 1700 row, because 0xff &lt;= 255 and any green or blue is at
        /// least 0, so it returns that row's XYZ triple. The temperature always comes from a row,
        /// so there is no interpolation between rows.
        /// </summary>
        public static Single[] GetXyzFromRgb (Int32 red, Int32 green, Int32 blue) {
            Int32 temp = 0;
            // The break keeps the first qualifying row, so among several qualifying rows the
            // lowest temperature wins.
            for (Int32 i = 0; i < rgbTable.Length; i++) {
                if (rgbTable[i].Red <= red) {
                    if (rgbTable[i].Green >= green) {
                        if (rgbTable[i].Blue >= blue) {
                            temp = rgbTable[i].Temperature;
                            break;
                        }
                    }
                }
            }
            // No row has temperature 0, so 0 means no row passed all three tests. A red below
            // every row's red, such as -1, causes this. The fixed result {1, -1, 1} has Y = -1,
            // which GetXyz never returns: its rows have Y = 1.0 and its out-of-range result has Y
            // = 0. Callers can test Y to tell this case apart.
            if (temp == 0) {
                return new Single[] { 1.0f, -1.0f, 1.0f };
            }
            // temp is one of rgbTable's temperatures and xyzTable uses the same grid, so GetXyz
            // takes its exact-match branch and returns a stored row without interpolating.
            return GetXyz (temp);
        }

        /// <summary>
        /// Holds one xyzTable row. It is a private nested class, so only ColorTemperature can reach
        /// its setters, and the shown code only reads them.
        /// </summary>
        private sealed class XyzEntry
            {
            private float x;
            private float y;
            private float z;
            private Int32 temperature;
            /// <summary>
            /// Narrows each double to float, which keeps about seven significant digits, more than
            /// the five used in the table literals. The fourth parameter, named xyz, holds the
            /// row's temperature.
            /// </summary>
            public XyzEntry (double x, double y, double z, Int32 xyz) {
                this.x = (Single)x;
                this.y = (Single)y;
                this.z = (Single)z;
                temperature = xyz;
            }
            public float X {
                get { return x; }
                set { x = value; }
            }

            public float Y {
                get { return y; }
                set { y = value; }
            }

            public float Z {
                get { return z; }
                set { z = value; }
            }

            public Int32 Temperature {
                get { return temperature; }
                set { temperature = value; }
            }
        }

        /// <summary>
        /// Holds one rgbTable row as int components and a temperature. It is private to
        /// ColorTemperature, like XyzEntry.
        /// </summary>
        private sealed class RgbEntry
            {
            private int red;
            private int green;
            private int blue;
            private Int32 temperature;
            /// <summary>
            /// Stores the values exactly as given, with no range check. The 0x00..0xff bounds that
            /// GetRgb and GetXyzFromRgb rely on come only from the literals in rgbTable.
            /// </summary>
            public RgbEntry (int r, int g, int b, Int32 t) {
                red = r;
                green = g;
                blue = b;
                temperature = t;
            }
            public Int32 Red {
                get { return red; }
                set { red = value; }
            }

            public Int32 Green {
                get { return green; }
                set { green = value; }
            }

            public Int32 Blue {
                get { return blue; }
                set { blue = value; }
            }

            public Int32 Temperature {
                get { return temperature; }
                set { temperature = value; }
            }
        }
    }
}
