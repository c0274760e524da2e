/*
 * Keeps a high-score table of up to ten scores in a one-line text file, data.txt, in the
 * application's isolated storage, with a comma before each value (for example ",50,40,30,0,...").
 * save reads the current line through load, truncates the file and rewrites it with the new score
 * merged in descending order, then returns the 0-based rank the score got, or 999 if it did not
 * place. load returns that raw line, or null when no file exists. load(int) returns the line
 * already split on commas, with an empty first element from the leading comma.
 */
using System;

using System.IO.IsolatedStorage;
using System.IO;

namespace WindowsPhoneGame2
{
    public class saveData
    {

        public void SaveData()
        {


        }
        public int save(int playerScore)
        {
            System.Diagnostics.Debug.WriteLine("Outer Save");
            int rank = 999;
            string getdataString = "";
            // The old line is read before the file is reopened with FileMode.Create below, which
            // empties it; appending to "" turns a null result (no file) into an empty string.
            getdataString += load();
            IsolatedStorageFile myStore = IsolatedStorageFile.GetUserStoreForApplication();
            //宣告出開檔樣式
            IsolatedStorageFileStream myInput =
            myStore.OpenFile("data.txt",
            System.IO.FileMode.Create);
            //要對檔案進行什麼?寫入或讀取
            StreamWriter writeStream = new StreamWriter(myInput);
            if (getdataString.Equals("") || getdataString == null || getdataString.Length == 0)
            {
                System.Diagnostics.Debug.WriteLine("null");
                // For the first score ever the line becomes just ",score", which a later save
                // splits into an empty element and that score.
                writeStream.WriteLine("," + playerScore);

                System.Diagnostics.Debug.WriteLine("playerScore:" + playerScore);
                rank = 0;
            }
            else
            {

                string[] seperators = { "," };
                string[] result = getdataString.Split(seperators,
                StringSplitOptions.None);
                // There are ten slots; any left unfilled stay 0 and are written out as 0, and the
                // loop below reads a 0 back as the end of the table.
                int[] Score = new int[10];
                int count = 0;
                bool isSet = false;
                for (int i = 0; i < result.Length; i++)
                {
                    System.Diagnostics.Debug.WriteLine("result[" + i + "]:" + result[i]);
                }
                // Starts at 1 to skip the empty element produced by the leading comma.
                for (int i = 1; i < result.Length; i++)
                {
                    int oldScore = Convert.ToInt32(result[i]);
                    if (count < Score.Length)
                    {
                        // A stored 0 marks the first unused slot, so reading stops there.
                        if (oldScore == 0)
                        {
                            break;
                        }

                        // The comparison is strict, so a new score equal to an old one goes after
                        // it.
                        if (playerScore > oldScore && !isSet)
                        {
                            isSet = true;
                            Score[count] = playerScore;
                            rank = count;
                            // Stepping i back makes the next pass put the displaced old score in
                            // the following slot. Example: stored 50,30 and a new 40 give Score
                            // 50,40,30 and rank 1.
                            i--;
                        }
                        else
                        {
                            Score[count] = Convert.ToInt32(result[i]);

                        }
                        count++;
                    }
                    else
                    {
                        break;
                    }
                }
                // If the new score is smaller than every stored one but there is still room, it
                // goes at the end; if all ten slots hold larger scores, rank stays 999.
                if (!isSet && count < Score.Length)
                {
                    rank = count;
                    Score[count] = playerScore;
                }
                string getdata = "";
                for (int i = 0; i < Score.Length; i++)
                {
                    System.Diagnostics.Debug.WriteLine("new Score[" + i + "]:" + Score[i]);
                    getdata += "," + Score[i];
                }
                System.Diagnostics.Debug.WriteLine("playerScore:" + playerScore);
                System.Diagnostics.Debug.WriteLine("rank:" + rank);
                System.Diagnostics.Debug.WriteLine("new:" + getdata);
                writeStream.WriteLine(getdata);
            }



            // Closing the writer flushes the new line to the file.
            writeStream.Close();
            return rank;


        }

        public string load()
        {
            IsolatedStorageFile myStore = IsolatedStorageFile.GetUserStoreForApplication();
            if (myStore.FileExists("data.txt"))
            {
                IsolatedStorageFileStream myInput = new
                IsolatedStorageFileStream("data.txt", FileMode.Open, myStore);
                StreamReader readStream = new StreamReader(myInput);
                string getdataString = readStream.ReadLine();

                readStream.Close();

                return getdataString;
            }
            return null;
        }
        /// <summary>
        /// The int argument is not read; it only selects this overload.
        /// </summary>
        public String[] load(int test)
        {
            IsolatedStorageFile myStore = IsolatedStorageFile.GetUserStoreForApplication();
            if (myStore.FileExists("data.txt"))
            {
                string[] seperators = { "," };
                IsolatedStorageFileStream myInput = new
                IsolatedStorageFileStream("data.txt", FileMode.Open, myStore);
                StreamReader readStream = new StreamReader(myInput);
                string getdataString = readStream.ReadLine();
                string[] result = getdataString.Split(seperators,
                StringSplitOptions.None);

                readStream.Close();
                for (int i = 0; i < result.Length; i++)
                {
                    System.Diagnostics.Debug.WriteLine(result[i]);
                }
                return result;
            }
            return null;
        }


    }
}
