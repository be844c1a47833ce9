-- The game's database. Remake EAgoraDB.db from it with: sqlite3 EAgoraDB.db < EAgoraDB.sql
-- Each question has four options, and correctaN holds the text of the right one.
CREATE TABLE Temas (
    id INTEGER PRIMARY KEY,
    nome TEXT NOT NULL,
    pergunta1 TEXT NOT NULL, opcao11 TEXT NOT NULL, opcao12 TEXT NOT NULL, opcao13 TEXT NOT NULL, opcao14 TEXT NOT NULL, correcta1 TEXT NOT NULL,
    pergunta2 TEXT NOT NULL, opcao21 TEXT NOT NULL, opcao22 TEXT NOT NULL, opcao23 TEXT NOT NULL, opcao24 TEXT NOT NULL, correcta2 TEXT NOT NULL,
    pergunta3 TEXT NOT NULL, opcao31 TEXT NOT NULL, opcao32 TEXT NOT NULL, opcao33 TEXT NOT NULL, opcao34 TEXT NOT NULL, correcta3 TEXT NOT NULL,
    pergunta4 TEXT NOT NULL, opcao41 TEXT NOT NULL, opcao42 TEXT NOT NULL, opcao43 TEXT NOT NULL, opcao44 TEXT NOT NULL, correcta4 TEXT NOT NULL,
    pergunta5 TEXT NOT NULL, opcao51 TEXT NOT NULL, opcao52 TEXT NOT NULL, opcao53 TEXT NOT NULL, opcao54 TEXT NOT NULL, correcta5 TEXT NOT NULL
);

INSERT INTO Temas VALUES (1, 'Animais',
    'Qual é o maior animal do mundo?', 'Elefante', 'Baleia-azul', 'Girafa', 'Tubarão', 'Baleia-azul',
    'Quantas patas tem uma aranha?', 'Seis', 'Quatro', 'Oito', 'Dez', 'Oito',
    'Que animal nos dá leite?', 'Vaca', 'Galinha', 'Peixe', 'Abelha', 'Vaca',
    'Onde vive o peixe?', 'Na árvore', 'No deserto', 'Na toca', 'Na água', 'Na água',
    'Que animal faz o mel?', 'Formiga', 'Abelha', 'Mosca', 'Borboleta', 'Abelha');

INSERT INTO Temas VALUES (2, 'Geografia',
    'Qual é a capital de Portugal?', 'Porto', 'Braga', 'Lisboa', 'Faro', 'Lisboa',
    'Que rio passa em Lisboa?', 'Tejo', 'Douro', 'Mondego', 'Minho', 'Tejo',
    'Em que continente fica Portugal?', 'Ásia', 'África', 'América', 'Europa', 'Europa',
    'Qual é o maior oceano?', 'Atlântico', 'Pacífico', 'Índico', 'Ártico', 'Pacífico',
    'Que país faz fronteira com Portugal?', 'França', 'Itália', 'Espanha', 'Marrocos', 'Espanha');

INSERT INTO Temas VALUES (3, 'Matemática',
    'Quanto é 2 + 3?', '4', '5', '6', '7', '5',
    'Quanto é 3 x 4?', '12', '7', '9', '14', '12',
    'Quanto é 10 - 6?', '3', '5', '6', '4', '4',
    'Quantos lados tem um triângulo?', 'Dois', 'Três', 'Quatro', 'Cinco', 'Três',
    'Quanto é metade de 8?', '2', '6', '4', '3', '4');

INSERT INTO Temas VALUES (4, 'Ciências',
    'Em que planeta vivemos?', 'Marte', 'Vénus', 'Terra', 'Júpiter', 'Terra',
    'A que temperatura ferve a água?', '50 graus', '100 graus', '0 graus', '200 graus', '100 graus',
    'De que precisam as plantas para crescer?', 'Luz', 'Sal', 'Areia', 'Plástico', 'Luz',
    'Em que estado está o gelo?', 'Líquido', 'Gasoso', 'Sólido', 'Plasma', 'Sólido',
    'Que órgão bombeia o sangue?', 'Pulmão', 'Fígado', 'Estômago', 'Coração', 'Coração');

INSERT INTO Temas VALUES (5, 'História',
    'Quem foi o primeiro rei de Portugal?', 'D. Dinis', 'D. Afonso Henriques', 'D. Manuel I', 'D. João I', 'D. Afonso Henriques',
    'Em que ano chegou Vasco da Gama à Índia?', '1498', '1500', '1415', '1640', '1498',
    'Quem chegou ao Brasil em 1500?', 'Bartolomeu Dias', 'Fernão de Magalhães', 'Pedro Álvares Cabral', 'Vasco da Gama', 'Pedro Álvares Cabral',
    'Que revolução aconteceu em 1974?', 'Revolução dos Cravos', 'Revolução Francesa', 'Revolução Industrial', 'Revolução Russa', 'Revolução dos Cravos',
    'Em que ano acabou a monarquia em Portugal?', '1820', '1143', '1974', '1910', '1910');
