// The start: builds the title menu and plays the commands typed on standard input (see README).
Game game = new Game(System.Console.Out);
string line;
while (!game.Over && (line = System.Console.ReadLine()) != null)
	game.Command(line);
